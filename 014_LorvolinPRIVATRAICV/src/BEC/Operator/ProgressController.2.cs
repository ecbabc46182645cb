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
        /// <summary>
        /// Called by the progress view; the controller behind this interface handles closing,
        /// showing, cancel and timer state.
        /// </summary>
        void API_CTRL_ProgressView_FormClosing();

        void API_CTRL_ProgressView_Shown();

        void API_CTRL_ProgressViewBtnCancelClick();

        /// <summary>
        /// The per-file timer and the total timer are switched on and off separately.
        /// </summary>
        void API_CTRL_SetTimerFileEnabled(bool value);

        void API_CTRL_SetTimerTotalEnabled(bool value);
    }

    /// <summary>
    /// 進捗イベントArgsからControllerへのI/F
    /// </summary>
    public interface ProgressController_PrgMainArgs_IF
    {
        /// <summary>
        /// Reports whether the operation has been cancelled; the progress args classes call it on
        /// every Canceled read.
        /// </summary>
        bool IF_PrgMainArgs_Canceled();

        void IF_PrgMainArgs_Progress(int value);

        void IF_PrgMainArgs_ProgressAll(int value);
    }

    /// <summary>
    /// メイン進捗イベントArgsクラス
    /// </summary>
    public class PrgMainArgs 
    {
        /// <summary>
        /// Every property forwards to this parent, so a null parent makes each access throw
        /// NullReferenceException.
        /// </summary>
        private ProgressController_PrgMainArgs_IF m_Parent = null;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PrgMainArgs(ProgressController_PrgMainArgs_IF parent) 
        {
            // The parent is stored as given without a null check.
            this.m_Parent = parent;
        }

        /// <summary>
        /// メインイベント側から、キャンセルされたら強制的にキャンセルする
        /// </summary>
        public bool Canceled { 
            get { 
                // Read live from the parent each time, so a cancel made after the args were
                // created is still seen.
                return this.m_Parent.IF_PrgMainArgs_Canceled();
            } 
        }

        /// <summary>
        /// 現在のタスク進捗を知らせる
        /// </summary>
        public int Progress { 
            set { 
                // Write-only; the value goes straight to the parent and nothing is stored here.
                this.m_Parent.IF_PrgMainArgs_Progress(value);
            } 
        }

        /// <summary>
        /// トータルタスクの進捗を知らせたい
        /// </summary>
        public int ProgressAll {
            set
            {
                this.m_Parent.IF_PrgMainArgs_ProgressAll(value);
            }
        }
    }

    /// <summary>
    /// キャンセル進捗イベントArgsクラス
    /// </summary>
    public class PrgCancelArgs
    {
        /// <summary>
        /// Holds the same parent interface as PrgMainArgs, so cancel and progress behave the same
        /// for both args types.
        /// </summary>
        private ProgressController_PrgMainArgs_IF m_Parent = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PrgCancelArgs(ProgressController_PrgMainArgs_IF parent)
        {
            this.m_Parent = parent;
        }

        /// <summary>
        /// メインイベント側から、キャンセルされたら強制的にキャンセルする
        /// </summary>
        public bool Canceled
        {
            get
            {
                // Asks the same parent method as PrgMainArgs.Canceled.
                return this.m_Parent.IF_PrgMainArgs_Canceled();
            }
        }

        /// <summary>
        /// 現在のタスク進捗を知らせる
        /// </summary>
        public int Progress
        {
            set
            {
                this.m_Parent.IF_PrgMainArgs_Progress(value);
            }
        }

        /// <summary>
        /// トータルタスクの進捗を知らせたい
        /// </summary>
        public int ProgressAll
        {
            set
            {
                this.m_Parent.IF_PrgMainArgs_ProgressAll(value);
            }
        }
    }
}
