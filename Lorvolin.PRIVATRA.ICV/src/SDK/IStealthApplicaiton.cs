/*
 * Declares void calls for managing WPF modal dialogs and main-view state. ShowModalDialog and
 * CloseModalDialog work on the same Window instance, with a ModalDialogCloseFlag deciding what
 * happens when the dialog closes. The remaining members report visibility, end a failed update,
 * force the classify screen or minimize the main view, and because every member returns void, no
 * call reports success back to its caller.
 */
using System.Windows;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// 振動・フラッシュ同期アプリケーション制御SDKインターフェース
    /// </summary>
    public interface IStealthApplicaiton
    {
        #region IStealthApplication 関数
        //--------------------------------------------------
        /// <summary>
        /// ダイアログモーダル表示（及びクローズ時の状態復帰制御）
        /// @param flag FEDef.ModalDialogCloseFlag.VideoManager_StopExecute の場合、ダイアログをCloseするとVM中断。FEMainViewに戻る。
        ///             ※デフォルト（VideoManager_AllowMinimize の場合 ※指定しない場合）、常に非表示となる。状態復帰無し。
        /// </summary>
        void ShowModalDialog(Window dlg, FEDef.ModalDialogCloseFlag flag);
        //--------------------------------------------------
        /// <summary>
        /// ShowModalDialogで表示したダイアログPを非表示に戻すためのインターフェース
        /// @param モーダル表示したダイアログP
        /// </summary>
        void CloseModalDialog(Window dlg);
        //--------------------------------------------------
        /// <summary>
        /// メイン画面の表示状態通知
        /// </summary>
        void MainView_VisibleChanged(bool visible);
        //--------------------------------------------------
        /// <summary>
        /// VUP失敗終了
        /// </summary>
        void SA_FinishedCAMVUP_FailedClose();
        //--------------------------------------------------
        /// <summary>
        /// 強制的にClassify画面に遷移する。以降、判定済み（Force分類の要求ファイルが一つも残っていない）になる、 or ISで判定完了を検知すると終了する。
        /// 一つ目のファイルでISシャットダウンした場合、強制ダイアログ表示とShutdownメッセージが競合する可能性があるため、
        /// ランタイムにも通知(メッセージ表示と「発熱にご注意ください」表示を強制終了時に行う必要有り)
        /// </summary>
        void ShowForceClassifyDialog_NowAndNextProc(bool isProcConfirmShowAfter);

        /// <summary>
        /// Takes no arguments, so unlike MainView_VisibleChanged it carries no state and only
        /// requests the minimize.
        /// </summary>
        void FEMainViewMinimize();
        //--------------------------------------------------
        #endregion
    }
}
