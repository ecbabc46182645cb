/*
 * Sends report UI notifications to another process as messages: progress start, step and end,
 * search and output completion, errors and a shown view's handle. Every method follows one
 * pattern. A private delegate with the same signature yields the method's own MethodInfo, and the
 * arguments are boxed into an object array in declared order. CreateMessageData builds the message
 * and SMsg sends it. All seven methods carry the ASYNC flag and discard SMsg's result, so none
 * hands data back to its caller.
 */
using System;
using Lorvolin.PRIVATRA.ICV.APFW;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Util;
using Lorvolin.PRIVATRA.ICV.BEC;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// BEC API Class(Proxy)
    /// </summary>
    [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
    public class ICVBECReportUIAPIStub : ICVAPISender, IICVBECReportUIAPI
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="processId"></param>
        public ICVBECReportUIAPIStub(string processId)
            :
            base(processId)
        {
        }

        /// <summary>
        /// ReportViewを表示するように通知
        /// </summary>
        /// <param name="max"></param>
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPIAttribute(0, MsgSyncType.ASYNC)]
        public void ReportProgressStart(int max)
        {
            ICVApplication.AppLogger.Trace("");

            // Wrapping the method in a delegate of identical signature and reading Method gives
            // its MethodInfo without a lookup by name; if the signature changes, the delegate must
            // change with it or this line will not compile.
            System.Reflection.MethodInfo m = new ReportProgressStartDelegate(ReportProgressStart).Method;

            // The array must match the parameter list in count and order, since it is passed to
            // CreateMessageData together with m.
            object[] paramList = new object[] { max };
            ICVAPIMessage msg = this.CreateMessageData(paramList, m);

            // The response from SMsg is not kept, so the caller learns nothing about how the
            // notification was handled.
            this.SMsg(msg);
        }

        /// <summary>
        /// API
        /// </summary>
        /// <param name="value"></param>
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPIAttribute(1, MsgSyncType.ASYNC)]
        public void ReportProgressStat(int value)
        {
            ICVApplication.AppLogger.Trace("");

            System.Reflection.MethodInfo m = new ReportProgressStatDelegate(ReportProgressStat).Method;

            // Only the current value is sent; it is not checked here against the max passed to
            // ReportProgressStart.
            object[] paramList = new object[] { value };
            ICVAPIMessage msg = this.CreateMessageData(paramList, m);

            this.SMsg(msg);
        }

        /// <summary>
        /// API
        /// </summary>
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPIAttribute(2, MsgSyncType.ASYNC)]
        public void ReportProgressEnd()
        {
            ICVApplication.AppLogger.Trace("");

            System.Reflection.MethodInfo m = new ReportProgressEndDelegate(ReportProgressEnd).Method;

            object[] paramList = new object[] { };
            ICVAPIMessage msg = this.CreateMessageData(paramList, m);

            this.SMsg(msg);
        }
        /// <summary>
        /// ReportViewに通達コールバックAPI
        /// </summary>
        /// <param name="totalReportCount"></param>
        /// <param name="bMaxOver"></param>
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPIAttribute(3, MsgSyncType.ASYNC)]
        public void ReportSearchComplete(int totalReportCount, bool bMaxOver)
        {
            ICVApplication.AppLogger.Trace("");

            System.Reflection.MethodInfo m = new ReportSearchCompleteDelegate(ReportSearchComplete).Method;

            // The count comes first and the flag second, matching the declared parameter order.
            object[] paramList = new object[] { totalReportCount, bMaxOver };
            ICVAPIMessage msg = this.CreateMessageData(paramList, m);

            this.SMsg(msg);
        }
        /// <summary>
        /// エラー情報通知
        /// </summary>
        /// <param name="resinfo"></param>
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPIAttribute(4, MsgSyncType.ASYNC)]
        public void ErrorMessage(ShowErrorInfo resinfo)
        {
            ICVApplication.AppLogger.Trace("");

            System.Reflection.MethodInfo m = new ErrorMessageDelegate(ErrorMessage).Method;

            // resinfo is passed through as is, null included, since nothing here checks it.
            object[] paramList = new object[] { resinfo };
            ICVAPIMessage msg = this.CreateMessageData(paramList, m);

            this.SMsg(msg);
        }

        /// <summary>
        /// レポートの出力が完了したことを通知する
        /// </summary>
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPIAttribute(5, MsgSyncType.ASYNC)]
        public void ReportOutputComplete()
        {
            ICVApplication.AppLogger.Trace("");

            System.Reflection.MethodInfo m = new ReportOutputCompleteDelegate(ReportOutputComplete).Method;

            // The method takes no parameters, so an empty array is sent alongside the MethodInfo.
            object[] paramList = new object[] { };
            ICVAPIMessage msg = this.CreateMessageData(paramList, m);

            this.SMsg(msg);
        }
        /// <summary>
        /// API
        /// </summary>
        /// <param name="viewHandle"></param>
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPIAttribute(6, MsgSyncType.ASYNC)]
        public void ReportViewShown(IntPtr viewHandle)
        {
            ICVApplication.AppLogger.Trace("");

            System.Reflection.MethodInfo m = new ReportViewShownDelegate(ReportViewShown).Method;

            // viewHandle is boxed as an IntPtr; nothing here checks it for IntPtr.Zero.
            object[] paramList = new object[] { viewHandle };
            ICVAPIMessage msg = this.CreateMessageData(paramList, m);

            this.SMsg(msg);
        }

        /// <summary>
        /// ErrorMessageデリゲート
        /// </summary>
        /// <param name="resinfo"></param>
        private delegate void ErrorMessageDelegate(ShowErrorInfo resinfo);
        /// <summary>
        /// ReportOutputCompleteデリゲート
        /// </summary>
        private delegate void ReportOutputCompleteDelegate();
        /// <summary>
        /// ReportProgressEndデリゲート
        /// </summary>
        private delegate void ReportProgressEndDelegate();
        /// <summary>
        /// ReportProgressStartデリゲート
        /// </summary>
        /// <param name="max"></param>
        private delegate void ReportProgressStartDelegate(int max);
        /// <summary>
        /// ReportProgressStatデリゲート
        /// </summary>
        /// <param name="value"></param>
        private delegate void ReportProgressStatDelegate(int value);
        /// <summary>
        /// ReportSearchCompleteデリゲート
        /// </summary>
        /// <param name="totalReportCount"></param>
        /// <param name="bMaxOver"></param>
        private delegate void ReportSearchCompleteDelegate(int totalReportCount, bool bMaxOver);
        /// <summary>
        /// ReportViewShownデリゲート
        /// </summary>
        /// <param name="viewHandle"></param>
        private delegate void ReportViewShownDelegate(IntPtr viewHandle);
    }
}
