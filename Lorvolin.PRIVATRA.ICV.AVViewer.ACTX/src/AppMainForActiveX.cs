/*
 * Hosts a Windows Forms message loop without a main form, through overrides of the ICVFWAppBase
 * hooks. AppInit prepares the UI thread, AppMain blocks in the message loop, and AppTerm runs the
 * framework's termination event and then ends the loop. Program supplies the single-threaded
 * apartment entry point that hands control to ICVApplication.Run.
 */
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.SDK;
using System;
using System.Windows.Forms;
using System.Threading;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;

namespace Lorvolin.PRIVATRA.ICV.AVViewer.ACTX
{
    /// <summary>
    /// ActiveX用アプリケーションメインクラス
    /// </summary>
    public class AppMainForActiveX : ICVFWAppBase
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AppMainForActiveX() { }

        #endregion コンストラクタ

        #region 初期化関数

        /// <summary>
        /// アプリケーション初期化
        /// </summary>
        /// <param name="args">アプリケーション初期化引数</param>
        public override void AppInit(ICVAppInitEventArgs args)
        {
            // Both calls must happen before any window is created, since
            // SetCompatibleTextRenderingDefault throws once a window exists.
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            // A context that is already installed is kept, and a
            // WindowsFormsSynchronizationContext is added only when none exists, so posted work
            // reaches this thread's message loop.
            if (System.Threading.SynchronizationContext.Current == null)
            {
                System.Threading.SynchronizationContext.SetSynchronizationContext(new System.Windows.Forms.WindowsFormsSynchronizationContext());
            }
        }

        #endregion 初期化関数

        #region メイン関数

        /// <summary>
        /// アプリケーションメイン
        /// </summary>
        /// <param name="args">アプリケーションイベント引数</param>
        public override void AppMain(ICVAppEventArgs args)
        {
            // With no form to close, this loop blocks until Application.Exit, as called in
            // AppTerm, ends it.
            System.Windows.Forms.Application.Run();
        }

        #endregion メイン関数

        #region 終了関数

        /// <summary>
        /// アプリケーション終了
        /// </summary>
        /// <param name="args">アプリケーションイベント引数</param>
        public override void AppTerm(ICVAppEventArgs args)
        {
            // The termination event runs first so its handlers execute before the message loops
            // are told to stop.
            ICVUtil.ICVAppTermEventExecute();
            System.Windows.Forms.Application.Exit();
        }

        #endregion 終了関数

        #region メッセージボックス表示

        /// <summary>
        /// アプリケーションメッセージボックス表示
        /// </summary>
        /// <param name="msg">表示メッセージ</param>
        /// <param name="title">表示タイトル</param>
        public override void AppMsgBox(string msg, string title)
        {
            // The text and caption both come from resources, with an OK button and an error icon.
            MessageBox.Show(ICVResource.GetString("IDS_ERR"),
                                                        ICVResource.GetString("IDS_APPNAME"),
                                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        #endregion メッセージボックス表示

    }

    /// <summary>
    /// [STAThread] puts Main on a single-threaded apartment, which Windows Forms and COM hosting
    /// require.
    /// </summary>
    internal static class Program
    {
        #region Main 関数

        /// <summary>
        /// メイン関数
        /// </summary>
        [STAThread]
        static void Main()
        {
            ICVApplication.Run();
        }

        #endregion Main 関数
    }


}
