/*
 * Forwards report-controller API calls to another process as messages instead of running them
 * locally. Each public method gets its own MethodInfo through a private delegate of matching
 * signature. It packs its arguments into an object array in parameter order, builds a message with
 * CreateMessageData and hands it to SMsg. The SYNC methods read the response: ReportStart copies
 * its out value back from ApiOutData, and both SYNC methods convert ApiReturn to their declared
 * return type. The ASYNC methods ignore what SMsg returns.
 */
using System.Collections.Generic;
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
    public class ICVBECReportControllerAPIStub : ICVAPISender, IICVBECReportControllerAPI
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="processId"></param>
        public ICVBECReportControllerAPIStub(string processId)
            :
            base(processId)
        {
        }

        /// <summary>
        /// API
        /// </summary>
        /// <param name="contentsidList"></param>
        /// <param name="reportinfo"></param>
        /// <returns></returns>
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPIAttribute(0, MsgSyncType.SYNC)]
        public ShowErrorInfo ReportStart(List<string> contentsidList, out ReportInfo reportinfo)
        {
            ICVApplication.AppLogger.Trace("");
            // C# forbids reading an out parameter before it is assigned, so a fresh ReportInfo
            // fills the slot in paramList; the caller ends up with the value replaced from the
            // response below.
            reportinfo = new ReportInfo();

            // The delegate must match this method's signature exactly, out parameter included, or
            // this will not compile; its Method property yields this method's own MethodInfo,
            // whose ReturnType is used on the last line.
            System.Reflection.MethodInfo m = new ReportStartDelegate(ReportStart).Method;

            // The argument order follows the method's declared parameter order.
            object[] paramList = new object[] { contentsidList, reportinfo };
            ICVAPIMessage msg = this.CreateMessageData(paramList, m);
            ICVAPIResponse rmsg = this.SMsg(msg);
            // resp holds only the out values decoded from ApiOutData, so index 0 is reportinfo,
            // the only out parameter.
            object[] resp = this.CreateResponseOutParam(rmsg.ApiOutData, m);
            reportinfo = (ReportInfo)resp[0];

            // ApiReturn is converted using the declared return type, ShowErrorInfo, before the
            // cast.
            return (ShowErrorInfo)DataContractUtil.toObject(rmsg.ApiReturn, m.ReturnType);
        }

        /// <summary>
        /// API
        /// </summary>
        /// <param name="reportinfo"></param>
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPIAttribute(1, MsgSyncType.ASYNC)]
        public void ReportSearch(ReportInfo reportinfo)
        {
            ICVApplication.AppLogger.Trace("");

            // ASYNC in the attribute: unlike ReportStart, nothing is read from SMsg's result, so
            // no data comes back to the caller.
            System.Reflection.MethodInfo m = new ReportSearchDelegate(ReportSearch).Method;

            object[] paramList = new object[] { reportinfo };

            ICVAPIMessage msg = this.CreateMessageData(paramList, m);

            this.SMsg(msg);
        }
        /// <summary>
        /// API
        /// </summary>
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPIAttribute(2, MsgSyncType.ASYNC)]
        public void ReportOutput()
        {
            ICVApplication.AppLogger.Trace("");

            System.Reflection.MethodInfo m = new ReportOutputDelegate(ReportOutput).Method;

            // An empty array matches the parameterless signature, so no arguments go with the
            // message.
            object[] paramList = new object[] { };

            ICVAPIMessage msg = this.CreateMessageData(paramList, m);

            this.SMsg(msg);
        }
        /// <summary>
        /// API
        /// </summary>
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPIAttribute(3, MsgSyncType.ASYNC)]
        public void ReportOutputCancel()
        {
            ICVApplication.AppLogger.Trace("");

            System.Reflection.MethodInfo m = new ReportOutputCancelDelegate(ReportOutputCancel).Method;

            object[] paramList = new object[] { };

            ICVAPIMessage msg = this.CreateMessageData(paramList, m);

            this.SMsg(msg);
        }

        /// <summary>
        /// API
        /// </summary>
        /// <returns></returns>
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPIAttribute(4, MsgSyncType.SYNC)]
        public ShowErrorInfo ScreenChange()
        {
            ICVApplication.AppLogger.Trace("");

            System.Reflection.MethodInfo m = new ScreenChangeDelegate(ScreenChange).Method;

            object[] paramList = new object[] { };
            ICVAPIMessage msg = this.CreateMessageData(paramList, m);
            // This is the same SYNC pattern as ReportStart but with no out values, so only
            // ApiReturn is read from the response.
            ICVAPIResponse rmsg = this.SMsg(msg);

            return (ShowErrorInfo)DataContractUtil.toObject(rmsg.ApiReturn, m.ReturnType);
        }

        /// <summary>
        /// ReportStartデリゲート
        /// </summary>
        /// <param name="contentsidList"></param>
        /// <param name="reportinfo"></param>
        /// <returns></returns>
        private delegate ShowErrorInfo ReportStartDelegate(List<string> contentsidList, out ReportInfo reportinfo);
        /// <summary>
        /// ReportSearchデリゲート
        /// </summary>
        /// <param name="reportinfo"></param>
        private delegate void ReportSearchDelegate(ReportInfo reportinfo);
        /// <summary>
        /// ReportOutputデリゲート
        /// </summary>
        private delegate void ReportOutputDelegate();
        /// <summary>
        /// ReportOutputCancelデリゲート
        /// </summary>
        private delegate void ReportOutputCancelDelegate();
        /// <summary>
        /// ScreenChangeデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate ShowErrorInfo ScreenChangeDelegate();
    }
}
