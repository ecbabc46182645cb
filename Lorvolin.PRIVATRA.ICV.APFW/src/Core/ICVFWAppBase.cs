/*
 * Defines the lifecycle hooks that a framework-hosted application overrides. AppMain is the only
 * abstract member, and the other hooks do nothing by default (OnSubProcessExitedPre just returns
 * false). Child-process exits are split into a pre-check that decides whether the Main and Post
 * hooks handle them.
 */
namespace Lorvolin.PRIVATRA.ICV.APFW.Core
{
    /// <summary>
    /// APFW Application Startup実装の基底クラス。
    /// ConfigのApplicatonClassTypeFullNameで指定し、フレームワークがAppInit、AppMain、AppTermの順に呼び出す。
    /// </summary>
    public abstract class ICVFWAppBase
    {
        /// <summary>
        /// アプリケーション初期化 (args.CancelでAppMainを呼ばずに終了)
        /// </summary>
        public virtual void AppInit(ICVAppInitEventArgs args)
        {
        }

        /// <summary>
        /// アプリケーションメイン (戻るとアプリケーション終了)
        /// </summary>
        public abstract void AppMain(ICVAppEventArgs args);

        /// <summary>
        /// アプリケーション終了 (AppMainを終わらせる)
        /// </summary>
        public virtual void AppTerm(ICVAppEventArgs args)
        {
        }

        /// <summary>
        /// アプリケーションメッセージボックス表示
        /// </summary>
        public virtual void AppMsgBox(string msg, string title)
        {
        }

        /// <summary>
        /// 子プロセス終了時(前処理)。trueを返すとOnSubProcessExitedMain/Postで処理する。
        /// </summary>
        public virtual bool OnSubProcessExitedPre(string uniqueID, int exitCode)
        {
            // Returning false by default means no exit is claimed, so the Main and Post hooks stay
            // unused unless an override returns true.
            return false;
        }

        /// <summary>
        /// The base does nothing, so a derived class that returns true from OnSubProcessExitedPre
        /// should also override this.
        /// </summary>
        public virtual void OnSubProcessExitedMain(string uniqueID, int exitCode)
        {
        }

        /// <summary>
        /// Empty in the base; override it only when work must follow OnSubProcessExitedMain.
        /// </summary>
        public virtual void OnSubProcessExitedPost(string uniqueID, int exitCode)
        {
        }
    }
}
