/*
 * Holds an application's process-wide static state: the ICVApplicationContext in AppCtx, the
 * logger, the command-line arguments, an uptime stopwatch and a locked message sequence counter.
 * Run (console, WinForms, WPF) and SvcStart (Windows service) both go through run, which creates
 * and starts the context. A non-service run then always terminates the context and exits the
 * process with the resulting code, while a service is torn down later by SvcStop. A null AppCtx
 * doubles as the stopped flag read by IsAppStopped and as the guard in several helpers. Unhandled
 * exceptions and startup failures are logged and shown in a message box before exit.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Text;
using Lorvolin.PRIVATRA.ICV.APFW.Log;

namespace Lorvolin.PRIVATRA.ICV.APFW.Core
{
    /// <summary>
    /// Application実装クラスです。
    /// 
    /// Application Framework 提供クラス・メソッドを利用した処理を記述します。
    /// 
    /// </summary>
    [global::System.Reflection.Obfuscation(Feature = "-constants", Exclude = false)]
    public class ICVApplication
    {
        /// <summary>
        /// Started by run and never reset in this class, so GetSystemUpTime measures time since run
        /// was first entered.
        /// </summary>
        private static Stopwatch upTimeWatch = new Stopwatch();

        /// <summary>
        /// 送信メッセージ連番の現在値
        /// </summary>
        private static UInt64 sMsgSeqNo = 0;

        /// <summary>
        /// 送信メッセージ連番の排他用オブジェクト
        /// </summary>
        private static object lockObjSeqNo = new object();

        /// <summary>
        /// コマンドライン引数取得
        /// </summary>
        public static String[] CmdArgs { get; private set; }

        /// <summary>
        /// PSyncログファイル名({null}は空文字を格納)
        /// </summary>
        internal const String PSyncLogFileNameEmptyString = "{null}";

        /// <summary>
        /// アプリケーションコンテキストを保持します。
        /// </summary>
        public static ICVApplicationContext AppCtx = null;

        /// <summary>
        /// ロガーを保持します。
        /// </summary>
        public static IICVApfwLogger AppLogger = null;

        /// <summary>
        /// システムの起動が終わったかフラグを取得または設定します。
        /// </summary>
        internal static Boolean isCommunicationStarted { get; set; }

        /// <summary>
        /// システム稼働時間の取得を行います。
        /// </summary>
        /// <returns>システム稼働時間</returns>
        internal static TimeSpan GetSystemUpTime()
        {
            // Elapsed stays zero until run has been called, because the stopwatch is only started
            // there.
            return upTimeWatch.Elapsed;
        }

        /// <summary>
        /// アプリケーション環境情報を取得できます。
        /// アプリケーションのフォルダパス
        /// </summary>
        /// <returns>アプリケーションのフルパス</returns>
        public static String GetAppExecFilePath()
        {
            // ApplicationBase is the directory, not the executable path; run also makes it the
            // current directory.
            return AppDomain.CurrentDomain.SetupInformation.ApplicationBase; //特定のアプリケーションにおける、アセンブリがインストールされるディレクトリをパス形式で取得します。
        }

        /// <summary>
        /// アプリケーションのファイル名
        /// </summary>
        /// <returns>アプリケーションのファイル名</returns>
        public static String GetAppExecFileName()
        {
            // Prefers the domain's ApplicationName and falls back to the main module's file name
            // when that is null or empty.
            string fileName = AppDomain.CurrentDomain.SetupInformation.ApplicationName;
            if (false == string.IsNullOrEmpty(fileName))
            {
                return fileName;
            }

            return System.IO.Path.GetFileName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
        }

        /// <summary>
        /// アプリケーションのファイルバージョン
        /// </summary>
        /// <returns>アプリケーションのファイルバージョン</returns>
        public static String GetAppExecFileVersion()
        {
            // With a domain manager the entry assembly's version is returned; otherwise the main
            // module's file version string, which can differ from the assembly version.
            if (AppDomain.CurrentDomain.DomainManager != null)
            {
                return AppDomain.CurrentDomain.DomainManager.EntryAssembly.GetName().Version.ToString();
            }
            return System.Diagnostics.Process.GetCurrentProcess().MainModule.FileVersionInfo.FileVersion;
        }

        /// <summary>
        /// アプリケーションのファイル作成時刻
        /// </summary>
        /// <returns>参照日時は、UTC</returns>
        public static DateTime GetAppExecFileCreateTimeUtc()
        {
            // Joins the base directory with GetAppExecFileName; the write-time method below builds
            // the same path.
            return System.IO.File.GetCreationTimeUtc(Path.Combine(GetAppExecFilePath(), GetAppExecFileName()));
        }

        /// <summary>
        /// アプリケーションのファイル更新時刻
        /// </summary>
        /// <returns>参照日時は、UTC</returns>
        public static DateTime GetAppExecFileWriteTimeUtc()
        {
            return System.IO.File.GetLastWriteTimeUtc(Path.Combine(GetAppExecFilePath(), GetAppExecFileName()));
        }

        /// <summary>
        /// 停止済みかを判定します。
        /// </summary>
        /// <returns>true：停止済み、false：停止前</returns>
        public static Boolean IsAppStopped
        {
            get
            {
                // A null AppCtx means both "not yet started" and "already stopped"; SMsg's retry
                // loop ends on it.
                return (AppCtx == null);
            }
        }

        /// <summary>
        /// PSyncログファイル名を取得します。
        /// </summary>
        /// <returns>実行モジュール自身のPSyncログファイル名(PSyncPingの場合は、PingPSyncLogFilenameを返します)</returns>
        public static String GetPSyncLogFileName()
        {
            // Returns null before a logger is assigned; otherwise the logger must be the concrete
            // ICVApfwLogger for the cast to succeed.
            if (null == AppLogger)
            {
                return null;
            }
            return ((ICVApfwLogger)AppLogger).GetPSyncLogFileName();
        }

        /// <summary>
        /// 実行実体が保持するAPFW Application Startup実装(IFWApplication)インスタンスを取得します。
        /// </summary>
        /// <returns>APFW Application Startup実装(IFWApplication)インスタンス</returns>
        public static T GetFWAppStartupInstance<T>()
        {
            // Yields default(T), e.g. null for a reference type, when no context exists.
            if (null != AppCtx)
            {
                return AppCtx.GetFWAppStartupInstance<T>();
            }

            return default(T);
        }

        /// <summary>
        /// 外部公開API取得を行います。
        /// </summary>
        /// <typeparam name="T">インタフェース</typeparam>
        /// <param name="processId">プロセスID</param>
        /// <returns>外部公開API</returns>
        public static T GetApi<T>(String processId)
        {
            // AppCtx must already be set, since it is used here without a check.
            return AppCtx.GetApiStub<T>(processId);
        }

        /// <summary>
        /// Get parent processId
        /// </summary>
        /// <returns>parent processId / When I do not have the parent processId, null return</returns>
        public static string GetParentProcessID()
        {
            return ICVApplication.AppCtx.ParentProcessId;
        }

        /// <summary>
        /// Get parentNTFprocessId
        /// </summary>
        /// <returns>parentNTFprocessId / When I do not have the parent processId, null return</returns>
        public static string GetParentProcessNTF()
        {
            // Example: a parent id of "P1" gives "P1NTF"; a null or empty parent id gives null.
            if (string.IsNullOrEmpty(GetParentProcessID()))
            {
                return null;
            }
            return string.Format("{0}NTF", GetParentProcessID());
        }

        /// <summary>
        /// 送信メッセージ連番
        /// </summary>
        public static UInt64 SendMessageSequentialNo
        {
            get
            {
                // Returns the value before incrementing, so the first call yields 0 and the next
                // 1; the lock keeps concurrent senders from receiving the same number.
                lock (lockObjSeqNo)
                {
                    var id = sMsgSeqNo;
                    sMsgSeqNo += 1;
                    return id;
                }
            }
        }


        /// <summary>
        /// 全てのフレームワーク機能（交信AP、ライセンス、各種ログ取得など）を起動します。コンソールアプリケーションのMain/WinFormのProgram、WPFのApplcationクラスなどから呼び出してください。
        /// <para>アプリケーション的には、ほほ、初めに呼ばれるメソッドです。</para>
        /// <para>呼び出し条件は、IFWApplicationインタフェースを実装したApplicationクラスがこのアプリケーションのConfigにApplicatonClassTypeFullNameを追加し、Framework.ServicesフォルダにDLLアセンブリがあることです。</para>
        /// <para>コンソールの場合は、呼び出した後、アプリケーションが不要になる際にRequestStopメソッドもコールしてください。WPF、WinFormは、CloseEventで上記を処理をしてください。</para>
        /// </summary>
        public static void Run()
        {
            // Console-style start: run does not return normally here, because its finally block
            // ends in Environment.Exit.
            run(false, null);
        }

        /// <summary>
        /// 起動処理
        /// </summary>
        /// <param name="isSvc">サービス実行</param>
        /// <param name="svc">[isSvc=true]サービスインスタンス</param>
        private static void run(bool isSvc, ServiceBase svc)
        {
            // Arguments and uptime are captured before anything can fail, so both are available on
            // the error path too.
            CmdArgs = Environment.GetCommandLineArgs();
            upTimeWatch.Start();

            ICVAppExitCode exitCode = ICVAppExitCode.Success;
            try
            {
                //主に、サービスの場合
                Environment.CurrentDirectory = GetAppExecFilePath();

                //UnhandledException
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(App_UnhandledException);

                // AppCtx is assigned before ApfwAppStart, so code running during startup already
                // sees the context and IsAppStopped is false.
                AppCtx = new ICVApplicationContext();
                exitCode = AppCtx.ApfwAppStart(isSvc, svc);
            }
            catch (TargetInvocationException exTI)
            {
                // Reflection wraps the real failure; the inner exception is reported when present
                // so the alert shows the actual cause.
                if (exTI.InnerException != null)
                {
                    App_PreStopAlertByException("Run",exTI.InnerException);
                }
                else 
                {
                    App_PreStopAlertByException("Run", exTI);
                }
                exitCode = ICVAppExitCode.Error;
            }
            catch (ICVApplicationInnerException)
            {
                // ICVApplicationInnerException only sets the error code, without an alert or log
                // entry here.
                exitCode = ICVAppExitCode.Error;
            }
            catch (Exception ex)
            {
                App_PreStopAlertByException("Run", ex);
                exitCode = ICVAppExitCode.Error;
            }
            finally
            {
                // Only non-service runs tear down here: the context is terminated, the handler
                // removed, AppCtx cleared (so IsAppStopped turns true) and the process exits with
                // exitCode as an int. For a service the teardown is left to SvcStop.
                if (isSvc == false)
                {
                    if (AppCtx != null)
                    {
                        AppCtx.ApfwAppTerm();
                    }

                    //UnhandledException
                    AppDomain.CurrentDomain.UnhandledException -= new UnhandledExceptionEventHandler(App_UnhandledException);

                    AppCtx = null;
                    Environment.Exit((int)exitCode);
                }
                else
                {
                    //sc stopの待機ポーリングによってはサービスが完全に終了しないからexitCodeはReturnしない(かわりにSvcNormalStopで判定する)
                }
            }
        }

        /// <summary>
        /// サービス起動処理
        /// </summary>
        /// <param name="svc">サービスインスタンス</param>
        public static void SvcStart(ServiceBase svc)
        {
            // Cleared before run, so the flag is true only after SvcStop has been called.
            ICVApplication.SvcNormalStop = false;
            run(true, svc);
        }


        /// <summary>
        /// サービス停止処理
        /// </summary>
        public static void SvcStop()
        {
            // Set first, so the flag is already true even if the termination below throws.
            ICVApplication.SvcNormalStop = true;

            //UnhandledException
            AppDomain.CurrentDomain.UnhandledException -= new UnhandledExceptionEventHandler(App_UnhandledException);

            // The null check makes a repeated SvcStop do nothing.
            if (AppCtx != null)
            {
                AppCtx.ApfwAppTerm();
                AppCtx = null;
            }
        }

        /// <summary>
        /// サービス正常停止在否
        /// </summary>
        public static bool SvcNormalStop { get; set; }


        /// <summary>
        /// プロセスを再起動します。
        /// 呼び出し先へは停止要求がきますが、再起動依頼した場合は再起動完了まで通知しません。
        /// (プロセス終了時の戻り値=再起動)
        /// </summary>
        /// <param name="aChildProcessServiceID">子プロセスのプロセスID</param>
        /// <param name="sleepMS">Restart間隔時間(ms)</param>
        public static void ReStartChildProcess(string aChildProcessServiceID, int sleepMS)
        {
            // Ignored when no context exists, as is ResumeChildProcess below.
            if (AppCtx != null)
            {
                AppCtx.ReStartChildProcess(aChildProcessServiceID, sleepMS);
            }
        }

        /// <summary>
        /// プロセスを再開します。
        /// さきに子プロセスを停止および再度開始するとそのプロセスは再開される。
        /// (プロセス終了時の戻り値=再開)
        /// </summary>
        /// <param name="aChildProcessServiceID">子プロセスのプロセスID</param>
        public static void ResumeChildProcess(string aChildProcessServiceID)
        {
            if (AppCtx != null)
            {
                AppCtx.ResumeChildProcess(aChildProcessServiceID);
            }
        }

        #region アプリケーション停止処理

        /// <summary>
        /// アプリケーション停止時異常終了イベントを実行します。
        /// </summary>
        /// <param name="sender">イベント生成オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private static void App_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                // ExceptionObject may not be an Exception; ex is then null and the alert is built
                // without exception details.
                Exception ex = e.ExceptionObject as Exception;
                if (AppLogger != null)
                {
                    AppLogger.Error("[ICV-APFW:UnhandledEx-Base](Base)", ex);
                }

                // Any failure while logging or alerting is swallowed, so the finally block still
                // terminates the context and exits.
                App_PreStopAlertByException("UnhandledException", ex);
            }
            catch
            {

            }
            finally
            {
                //UnhandledException
                AppDomain.CurrentDomain.UnhandledException -= new UnhandledExceptionEventHandler(App_UnhandledException);

                if (AppCtx != null)
                {
                    AppCtx.ApfwAppTerm();
                    AppCtx = null;
                }
                // Exits with the UnhandledException code whether or not the logging and alert
                // succeeded.
                Environment.Exit((int)ICVAppExitCode.UnhandledException);
            }
        }

        /// <summary>
        /// アプリケーション停止エラー通知を実行します。
        /// （アプリケーションの終了はEnvironment.Exitで実行するため、この関数での終了処理は不要）
        /// </summary>
        /// <param name="src">エラー発生元</param>
        /// <param name="ex">エラーinformation</param>
        private static void App_PreStopAlertByException(String src, Exception ex)
        {
            // Only one level of nesting is unwrapped: with an inner exception, the outer type and
            // message head the text and the inner one supplies the [Message] and [Stack] details.
            Exception te = ex;
            StringBuilder message = new StringBuilder();
            message.Append("[ICV-APFW:" + src + "]");
            if (te != null && te.InnerException != null)
            {
                message.Append(Environment.NewLine);
                message.Append(te.GetType().FullName);
                message.Append(Environment.NewLine);
                message.Append(te.Message);
                te = te.InnerException;
            }
            message.Append(Environment.NewLine);
            message.Append("System error was detected. Application is ended.");//システムエラーを検出したためアプリケーションを終了します
            message.Append(Environment.NewLine);

            if (te != null)
            {
                message.Append(Environment.NewLine);
                message.Append("[Message]").Append(Environment.NewLine);
                message.Append(te.GetType().FullName);
                message.Append(Environment.NewLine);
                message.Append(te.Message);
                message.Append(Environment.NewLine);
                message.Append(Environment.NewLine);
                message.Append("[Stack]").Append(Environment.NewLine);
                message.Append(te.StackTrace);
                message.Append(Environment.NewLine);
            }

            // The log gets the text without the timestamp; the timestamp is added afterwards for
            // the message box only.
            if (AppLogger != null)
            {
                AppLogger.Error(message.ToString());
            }

            message.Append(DateTime.Now.ToString("[yyyy/MM/dd HH:mm:ss.fff]"));
            message.Append(Environment.NewLine);

            // Caption is the executable name plus the process id, e.g. app.exe(1234).
            string caption = String.Format("{0}({1})", GetAppExecFileName(), Process.GetCurrentProcess().Id);
            // With a context and a startup interface, the box goes through AppMsgBox and only when
            // IsLastPriority is true, so without last priority nothing is shown; with no context
            // or interface a WPF MessageBox is shown directly.
            if (null != AppCtx && null != AppCtx.FWAppStartupIF)
            {
                if (AppCtx.IsLastPriority)
                {
                    AppCtx.FWAppStartupIF.AppMsgBox(message.ToString(), caption);
                }
            }
            else
            {
                System.Windows.MessageBox.Show(message.ToString(), caption);
            }
        }

        /// <summary>
        /// 指定したサービスのステータスを取得します
        /// スイートをチェックするもっとも確実な方法は、インストールされた
        /// サービスのサービス名をチェックすることです。
        /// </summary>
        /// <param name="svcName">サービス名</param>
        /// <returns>null(サービスが見つからなかった) or サービスステータス</returns>
        public static ServiceControllerStatus? GetServiceStatus(String svcName)
        {
            // Null or empty names return null without enumerating services.
            if (String.IsNullOrEmpty(svcName))
            {
                return null;
            }

            foreach (ServiceController sc in ServiceController.GetServices())
            {
                // Matches ServiceName exactly and case-sensitively; display names are not checked.
                if (sc.ServiceName == svcName)
                {
                    return sc.Status;
                }
            }
            return null;
        }

        #endregion


        public static string GetEnvVal(string aKey)
        {
            string rt = null;
            try
            {
                // Reads the user-scope variable, not the process environment, so a variable set
                // only in the current process is not seen; any exception yields null.
                rt = Environment.GetEnvironmentVariable(aKey, EnvironmentVariableTarget.User);
            }
            catch
            {
                
            }
            return rt;
        }
        /// <summary>
        /// Checks whether aName appears in the comma- or pipe-separated list held by user variable
        /// aKey. Example: ICV_DEBUG="Foo, bar|Baz" makes IsICVDebug("BAR") true, because entries
        /// are trimmed and compared ignoring case.
        /// </summary>
        private static bool IsExistEnvVal(string aKey, string aName)
        {
            // A blank or whitespace-only key or name gives false.
            if (string.IsNullOrEmpty(aKey) || aKey.Trim().Length == 0)
            {
                return false;
            }

            if (string.IsNullOrEmpty(aName) || aName.Trim().Length == 0)
            {
                return false;
            }

            string env = GetEnvVal(aKey);

            if (string.IsNullOrEmpty(env))
            {
                //環境変数なし
                return false;
            }

            char[] delimiterChars = { ',', '|' };
            foreach (string v in env.Split(delimiterChars))
            {
                if (v.Trim().Equals(aName, StringComparison.CurrentCultureIgnoreCase))
                {
                    //環境変数あり
                    return true;
                }
            }
            
            return false;
        }

        /// <summary>
        /// Reads switches from ICV_DEBUG; IsICVTest below reads ICV_TEST the same way.
        /// </summary>
        public static bool IsICVDebug(string aName)
        {
            return IsExistEnvVal("ICV_DEBUG", aName);
        }
        public static bool IsICVTest(string aName)
        {
            return IsExistEnvVal("ICV_TEST", aName);
        }
    }
}
