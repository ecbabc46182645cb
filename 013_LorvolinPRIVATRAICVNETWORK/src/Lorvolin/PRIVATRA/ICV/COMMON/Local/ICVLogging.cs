using System;
using System.Diagnostics;

namespace Lorvolin.PRIVATRA.ICV.COMMON.Local {
    /// <summary>
    /// ログ出力の基底 (NETWORK 用)。エラー・例外ログをトレース出力に書き、errLogInfo.enableLog の時は
    /// OutputDB でも出力する。
    /// </summary>
    internal class ICVLogging {
        /// <summary>エラーログ設定</summary>
        internal class ErrLogInfo {
            /// <summary>DB へのエラーログ出力の可否</summary>
            public bool enableLog = true;
        }

        /// <summary>エラーログ設定</summary>
        protected static ErrLogInfo errLogInfo = new ErrLogInfo();

        protected ulong userID;
        protected string userName = string.Empty;
        protected OperationKind operate = OperationKind.OpeKindNothing;
        protected string objectData = string.Empty;
        protected string paramA = string.Empty;
        protected string paramB = string.Empty;

        public ICVLogging() {
        }

        public ICVLogging(string name, OperationKind ope, string data, string parA, string parB) {
            userName = name;
            operate = ope;
            objectData = data;
            paramA = parA;
            paramB = parB;
        }

        public ICVLogging(string name, string parA, string parB) {
            userName = name;
            paramA = parA;
            paramB = parB;
        }

        public ICVLogging(ulong id, string parA, string parB) {
            userID = id;
            paramA = parA;
            paramB = parB;
        }

        /// <summary>エラーログ出力 (method: 呼び出し経路)</summary>
        public bool OutputErrLog(string[] method) {
            return Output("ERROR", string.Format("{0} {1} ({2})", paramA, paramB, string.Join("<-", method)));
        }

        /// <summary>例外ログ出力</summary>
        public bool OutputExceptLog(Exception ex) {
            return Output("EXCEPTION", string.Format("{0} {1} {2}", paramA, paramB, ex));
        }

        /// <summary>DB への出力 (出力したら true)</summary>
        protected virtual bool OutputDB() {
            return false;
        }

        private bool Output(string kind, string text) {
            Trace.WriteLine(string.Format("{0:yyyy/MM/dd HH:mm:ss.fff} {1} [{2}{3}] {4}", DateTime.Now, kind, userID, userName, text));
            if (errLogInfo.enableLog) {
                OutputDB();
            }
            return true;
        }
    }
}
