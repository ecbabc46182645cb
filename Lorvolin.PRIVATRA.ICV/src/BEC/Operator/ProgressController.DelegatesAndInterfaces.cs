/*
 * Declares two bool-returning progress delegates and two callback interfaces.
 * ProgressController_CTRL_API passes progress-screen events (shown, closing, cancel click, timer
 * switches) to the controller. ProgressController_PrgMainArgs_IF lets progress args ask whether
 * cancellation happened and push the Progress and ProgressAll values.
 */
using System;
using System.Windows.Forms;
using Lorvolin.PRIVATRA.ICV.BEC.Operator;

namespace Lorvolin.PRIVATRA.ICV.BEC.Operator
{
    //メイン進捗用イベント ハンドラ
    public delegate bool ProgressMainHandler(object sender, PrgMainArgs e);
    //テンポラリ用進捗用イベント ハンドラ
    public delegate bool ProgressCancelHandler(object sender, PrgCancelArgs e);

    /// <summary>
    /// 進捗画面からControllerへのI/F
    /// </summary>
    public interface ProgressController_CTRL_API
    {
        void API_CTRL_ProgressView_FormClosing();

        void API_CTRL_ProgressView_Shown();

        void API_CTRL_ProgressViewBtnCancelClick();

        /// <summary>
        /// The file timer and the total timer are switched separately, each by its own bool.
        /// </summary>
        void API_CTRL_SetTimerFileEnabled(bool value);

        void API_CTRL_SetTimerTotalEnabled(bool value);
    }

    /// <summary>
    /// 進捗イベントArgsからControllerへのI/F
    /// </summary>
    public interface ProgressController_PrgMainArgs_IF
    {
        bool IF_PrgMainArgs_Canceled();

        void IF_PrgMainArgs_Progress(int value);

        void IF_PrgMainArgs_ProgressAll(int value);
    }

}
