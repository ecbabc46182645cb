using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace Lorvolin.PRIVATRA.ICV.BEC
{
    /// <summary>
    /// BES自動ログオフクラス
    /// </summary>
    public class BECAutoLogOff
    {
        /// <summary>
        /// 同期オブジェクト
        /// </summary>
        private static AutoResetEvent autoResetEvent = new AutoResetEvent(true);

        /// <summary>
        /// 同期オブジェクトを設定または取得します。
        /// </summary>
        public static AutoResetEvent AutoResetEvent
        {
            // Replacing the event swaps it for every user of the class at once. Any thread already
            // waiting on the old instance keeps waiting on that one.
            get { return BECAutoLogOff.autoResetEvent; }
            // The initial event is created signalled, so the first wait on it returns at once.
            set { BECAutoLogOff.autoResetEvent = value; }
        }

        /// <summary>
        /// オーナーウィンドウオブジェクト
        /// </summary>
        static IWin32Window owner = null;

        /// <summary>
        /// オーナーウィンドウオブジェクトを設定または取得します。
        /// </summary>
        public static IWin32Window Owner
        {
            // Stays null until a form assigns it. Code that shows a dialog with this owner must
            // handle null.
            get { return BECAutoLogOff.owner; }
            set { BECAutoLogOff.owner = value; }
        }

        /// <summary>
        /// 自動ログオフ情報
        /// </summary>
        public static AutoLogOffInfo info = new AutoLogOffInfo();

        /// <summary>
        /// 自動ログオフ情報
        /// </summary>
        public struct AutoLogOffInfo
        {
            /// <summary>
            /// ログインユーザー種別
            /// </summary>
            public USER_TYPE type;

            /// <summary>
            /// 自動メッセージ表示フラグ
            /// </summary>
            public bool msgShow;

            /// <summary>
            /// メッセージ情報
            /// </summary>
            public MsgInfo msg;

            /// <summary>
            /// プロセス情報
            /// </summary>
            public ProcessInfo process;
        }

        /// <summary>
        /// メッセージ情報
        /// </summary>
        public struct MsgInfo
        {
            /// <summary>
            /// メッセージキャプション
            /// </summary>
            public string msgCaption;

            /// <summary>
            /// メッセージ本文
            /// </summary>
            public string msgMessage;
        }

        /// <summary>
        /// プロセス情報
        /// </summary>
        public struct ProcessInfo
        {
            /// <summary>
            /// 動画再生ソフト
            /// </summary>
            public List<Process> player;   // 動画再生ソフト

            /// <summary>
            /// ストリーミング再生ソフト
            /// </summary>
            public List<Process> streaming;    // ストリーミング再生ソフト
        }

        /// <summary>
        /// ログインユーザー種別
        /// </summary>
        public enum USER_TYPE
        {
            /// <summary>
            /// ログアウト
            /// </summary>
            LOGOUT,
            /// <summary>
            /// ログイン（自動ログオフ開始）
            /// </summary>
            LOGIN,
            /// <summary>
            /// 待機中
            /// </summary>
            STANDBY,
            /// <summary>
            /// 動画再生ソフト起動監視処理
            /// </summary>
            PROCESSCHECK
        }
    }
}
