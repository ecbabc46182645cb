/*
 * BesOutputLog wraps logging behind static methods. OutputError creates an ICVLoggingForNT and
 * writes an error log, gated by the shared OUTPUT flag. OutputNetworkEventLog builds one text from
 * resource keys or plain lines and writes it to the event log under the Network category.
 * StringFormat and StringList are helpers that return an empty result instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.COMMON.Local;
using Lorvolin.PRIVATRA.ICV.NETWORK.LOG;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;


namespace Lorvolin.PRIVATRA.ICV.NETWORK.Local
{

    /// <summary>
    /// ICVLoggingForNTのStaticラッパークラス
    /// </summary>
    internal class BesOutputLog
    {
        /// <summary>
        /// ログ出力をするかどうか
        /// </summary>
        public static bool OUTPUT
        {
            // Static and shared by all callers. It gates only OutputError, not the event-log
            // methods.
            get
            { return output; }
            set
            { output = value; }
        }
        /// <summary>
        /// ログ出力をするかどうか
        /// </summary>
        protected static bool output = true;


        /// <summary>
        /// エラーログ用
        /// </summary>
        public static void OutputError(uint userID, string paramA, string paramB, string method)
        {
            //OUTPUT が True の時以外は出力しない
            if (!output)
                return;


            // Method names handed to the error logger.
            string[] str = new string[] { method, "OutputErrLog", "OutputError" };

            // Uses the network logging subclass.
            ICVLoggingForNT logging = new ICVLoggingForNT(userID, paramA, paramB);
            //エラーログ出力
            logging.OutputErrLog(str);

        }

        /// <summary>
        /// エラーログ用
        /// </summary>
        public static void OutputError(string param)
        {
            // Uses user ID 0 and no second parameter.
            OutputError(0, param, string.Empty, "OutputError");
        }
        /// <summary>
        /// エラーログ用，paramAの位置に文字列をいれます
        /// </summary>
        public static void OutputError(string paramA, string paramB)
        {
            // Uses user ID 0.
            OutputError(0, paramA, paramB, "OutputError");
        }






        /// <summary>
        /// イベントログ用
        /// </summary>
        /// <param name="mesRes">イベント文字（メッセージリソースID）</param>
        /// <param name="success">成功の場合はTrue失敗の場合はFalse</param>
        public static void OutputNetworkEventLog(string mesRes, bool success)
        {
            List<string> messages = new List<string>();
            messages.Add(mesRes);
            // A true success writes an Information entry; false writes an Error entry.
            WriteEventLogEntry(EventTaskCategory.Network, success ? System.Diagnostics.EventLogEntryType.Information : System.Diagnostics.EventLogEntryType.Error, EventID.Nothing, ref messages);
        }

        /// <summary>
        /// イベントログ用
        /// </summary>
        /// <param name="mesRes">イベント文字列</param>
        /// <param name="success">成功の場合はTrue失敗の場合はFalse</param>
        public static void OutputNetworkEventLog(List<string> mesRes, bool success)
        {
            // The caller's list is passed by reference; WriteEventLogEntry only reads it.
            WriteEventLogEntry(EventTaskCategory.Network, success ? System.Diagnostics.EventLogEntryType.Information : System.Diagnostics.EventLogEntryType.Error, EventID.Nothing, ref mesRes);
        }



        /// <summary>
        /// StringListの引数を一つの文字にして出力
        /// </summary>
        /// <param name="format">出力する全体の定型文（ドキュメントパスも行ける）</param>
        /// <param name="args">:StringListの引数</param>
        /// <returns>受け渡す文字</returns>
        public static string StringFormat(string format, params object[] args)
        {
            // Text that starts exactly with "<RES>" at index 0 is treated as a resource key and
            // looked up; any other text is used as the format itself.
            string mesResult = string.Empty;


            //ドキュメントパスの場合は、ドキュメントパスから文字をとる
            if (format.IndexOf("<RES>") == 0)
                mesResult = ICVResource.GetString(format);
            else
                mesResult = format;

            //例外対応。エラー触ってた場合は何も返さず終了する
            try
            {
                // A format asking for more arguments than given, such as "{1}" with one argument,
                // throws and yields an empty string.
                return string.Format(mesResult, args);
            }
            catch
            {
                return string.Empty;
            }
        }


        /// <summary>
        /// StringListを作る
        /// </summary>
        /// <param name="args">:列挙したい文字</param>
        /// <returns>文字のリスト</returns>
        public static List<string> StringList(params string[] args)
        {
            // Called with a null array, the loop throws, the catch swallows it, and an empty list
            // is returned.
            List<string> baseList = new List<string>();

            try
            {
                foreach (string str in args)
                {
                    baseList.Add(str);
                }
            }
            catch
            {
            }

            return baseList;
        }







        /// <summary>
        /// ログインフォーム以外からイベントログを出力する場合
        /// </summary>
        /// <param name="category">イベントログのカテゴリ（分類）</param>
        /// <param name="type">イベントログのレベル</param>
        /// <param name="id">イベントログに設定するイベントID</param>
        /// <param name="message">イベントログのメッセージ</param>
        protected static void WriteEventLogEntry(EventTaskCategory category
                                                , System.Diagnostics.EventLogEntryType type
                                                , EventID id
                                                , ref List<string> message)
        {
            string sDat = string.Empty;

            // Resourceを取得して表示する
            string buf = null;

            // messageの内容の展開
            foreach (string s in message)
            {
                // Null entries are skipped. A resource key whose lookup gives null adds nothing.
                if (s != null && s.IndexOf("<RES>") == 0)
                {
                    buf = ICVResource.GetString(s);
                    if (buf != null)
                    {
                        sDat += buf + Environment.NewLine;
                    }
                }
                else if (s != null)
                {
                    sDat += s + Environment.NewLine;
                }
            }

            // Each entry ends with the current thread's ID and name; an unnamed thread leaves the
            // name part empty.
            sDat += string.Format("(Thread Id:{0} / {1})\r\n"
                                                , System.Threading.Thread.CurrentThread.ManagedThreadId
                                                , System.Threading.Thread.CurrentThread.Name);


            // One event-log entry per call, with every line joined by newlines.
            ICVEventLog.OutputEventLog(category, type, id, sDat);

        }


    }
}
