/*
 * Hosts a WPF application inside the ICVFWAppBase lifecycle. AppInit creates the Application
 * object and, when CmdArgs has at most one element, claims a named mutex so a second instance
 * stops with a message. AppMain sets the logger and runs the message loop, and AppTerm calls the
 * shutdown hook and then ends that loop. AppMain and AppTerm use the Application.Current that
 * AppInit creates, so AppInit has to run first.
 */
using System;
using System.Threading;

using System.Windows;
using System.Windows.Controls;

using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.SDK;

namespace Lorvolin.PRIVATRA.ICV.AVViewer.UI
{
    /// <summary>
    /// Setting UI
    /// メインフレーム
    /// </summary>
    public class AVViewerMainUI:ICVFWAppBase
    {
        /// アプリ起動Mutex
        private Mutex execMutex = null;

        /// <summary>
        /// 画面の初期処理
        /// </summary>
        public override void AppInit(ICVAppInitEventArgs args)
        {

            ICVUtil.APFWExtendSetup();

            //APFWで全ての起動引数は削除されてしまう。
            //new Application()で作成してしまうとそこで起動引数を削除してしまう。
            //起動引数はnew前にあらかじめ保持しておくこと（呼び出し側のappInitのargsなど）
            new Application();
            // The application then shuts down when its main window closes, not when the last
            // window closes.
            Application.Current.ShutdownMode = ShutdownMode.OnMainWindowClose;

            // BE，SCPから呼ばれていない場合のみ判定を行う
            if (!this.callFromBEC())
            {
                // 複数起動防止処理
                string mutextname = getMutexName();
                System.Security.AccessControl.MutexSecurity mutexSecurity = new System.Security.AccessControl.MutexSecurity();          
                // Grants the Everyone (World) SID full control, so processes under other accounts
                // can open the same named mutex.
                System.Security.AccessControl.MutexAccessRule mutexAccessRule = new System.Security.AccessControl.MutexAccessRule(new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.WorldSid, null), System.Security.AccessControl.MutexRights.FullControl, System.Security.AccessControl.AccessControlType.Allow);
                mutexSecurity.AddAccessRule(mutexAccessRule);
                bool createNew = false;
                // The mutex is kept in a field, so it stays referenced after AppInit returns.
                execMutex = new Mutex(false, mutextname, out createNew, mutexSecurity);

                // A timeout of zero makes the check return at once: it fails if another process
                // already owns the mutex.
                if (!execMutex.WaitOne(0, false))
                {
                    this._appMsgBox(ICVResource.GetString("IDS_ERR_ALREADYEXISTS"));
                    // Cancelling with a Successful exit code ends the second launch as a normal
                    // exit, not as an error.
                    args.Cancel = true;
                    args.ExitCode = ICVAppExitCode.Successful;
                    return;
                }
            }
        }

        /// <summary>
        /// 画面の開始処理
        /// </summary>
        public override void AppMain(ICVAppEventArgs args)
        {
            // APFWログのセット - ICVLoggingが呼ばれる前に1回呼ぶ
            Lorvolin.PRIVATRA.ICV.COMMON.ICVLogging.apfwLogger = new ICVApfwLogForSDK(ICVApplication.AppLogger);

            // Blocks on the dispatcher loop until Shutdown is called, as AppTerm does.
            Application.Current.Run();

        }

        /// <summary>
        /// 終了処理
        /// </summary>
        public override void AppTerm(ICVAppEventArgs args)
        {
            // The shutdown hook is optional; when it is set, it is notified before the message
            // loop is stopped.
            if (FEUICommonData.iAplUIShutdown != null)
            {
                FEUICommonData.iAplUIShutdown.AplShutdown();
            }


            // Applicationのメインページを無効にしてメッセージループを終了。
            if (Application.Current != null)
            {
                try
                {
                    // Invoke runs Shutdown synchronously on the dispatcher thread that owns the
                    // Application, which ends the Run call in AppMain.
                    Application.Current.Dispatcher.Invoke(
                        () =>
                        {
                            Application.Current.Shutdown();
                        }
                        );
                }
                catch
                {
                }
            }

        }

        /// <summary>
        /// メッセージボックス
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="title"></param>
        public override void AppMsgBox(string msg, string title)
        {
            System.Windows.MessageBox.Show(
                ICVResource.GetString("IDS_ERR"),         // エラー
                ICVResource.GetString("IDS_APPNAME"),// アプリ名
                MessageBoxButton.OK, MessageBoxImage.Error
            );
        }

        /// <summary>
        /// メッセージボックス(メッセージのみ指定)
        /// </summary>
        /// <param name="msg"></param>
        private void _appMsgBox(string msg)
        {
            // Shows the given message with the application name as the caption.
            System.Windows.MessageBox.Show(
                msg,// エラー
                ICVResource.GetString("IDS_APPNAME"),// アプリ名
                MessageBoxButton.OK, MessageBoxImage.Error
            );
        }

        /// <summary>
        /// 複数起動防止用Mutex名取得
        /// </summary>
        /// <returns>Mutex名</returns>
        private static string getMutexName()
        {
            // アプリ名を取得しMutex名とする
            string mutextname = Application.ResourceAssembly.GetName().Name;

            // WindowsXP以降の場合はGlobal付きのMutexにして、ユーザーをまたがっても使用できるようにする
            if ((System.Environment.OSVersion.Platform == System.PlatformID.Win32NT) &&
                    (System.Environment.OSVersion.Version.Major >= 5))
            {
                // The Global\ prefix places the name in the kernel's global namespace, so
                // instances in other sessions share one mutex; for example, an assembly name of A
                // gives Global\A.
                return @"Global\" + mutextname;
            }
            else
            {
                return mutextname;
            }
        }


        /// <summary>
        /// BEから引数付きで呼ばれたかどうか
        /// </summary>
        /// <returns></returns>
        private bool callFromBEC()
        {
            // More than one element counts as a call with arguments: a Length of 1 gives false and
            // a Length of 2 gives true, which skips the single-instance check.
            if (ICVApplication.CmdArgs.Length > 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
