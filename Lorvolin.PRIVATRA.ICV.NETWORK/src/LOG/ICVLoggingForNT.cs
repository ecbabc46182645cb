using System;

using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.NETWORK.LOG;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.LOG
{
    /// <summary>
    /// メッセージ出力クラス
    /// </summary>
    class ICVLoggingForNT : ICVLogging
    {

        /// <summary>
        /// Flag kept for callers. Nothing in this class reads it.
        /// </summary>
        protected bool server;


        public bool Server
        {
            set { server = value; }
            get { return server; }
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ICVLoggingForNT()
            : base()
        {
            //NT では DB-LOG は出力しない
            ICVLogging.errLogInfo.enableLog = false;
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ICVLoggingForNT(string name, OperationKind ope, string data, string parA, string parB)
            : base(name, ope, data, parA, parB)
        {
            
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ICVLoggingForNT(string name, string parA, string parB)
            : base(name, parA, parB)
        { }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ICVLoggingForNT(ulong id, string parA, string parB)
            : base(id, parA, parB)
        { }

        /// <summary>
        /// エラーを出力
        /// </summary>
        public static bool OutputErrLogging(ulong id, string parA, string parB)
        {
            // Names passed to the error log as the calling-method trail.
            string[] method = new string[] { "OutputErrLogging" };

            // Creates this subclass, so the OutputDB override below
            // applies to these static helpers.
            ICVLogging logging = new ICVLoggingForNT(id, parA, parB);

            //エラーログ出力
            return logging.OutputErrLog(method);
        }


        /// <summary>
        /// エラーを出力
        /// </summary>
        /// <param name="ex">例外</param>
        /// <returns>結果</returns>
        public static bool OutputErrLogging(ulong id, string parA, string parB, Exception ex)
        {
            // Same as above: this subclass, so the DB override applies here too.
            ICVLogging logging = new ICVLoggingForNT(id, parA, parB);

            //エラーログ出力
            return logging.OutputExceptLog(ex);
        }



        /// <summary>
        /// DBに出力する場合
        /// </summary>
        /// <returns>成功／失敗</returns>
        protected override bool OutputDB()
        {
            //NT では DB-LOG は出力しない
            return false;

        }

    }
}
