/*
 * Implements IICVBECImportUIAPI on the sending side. None of its fifteen public methods does any
 * import work; each turns its own call into a message and passes it to the inherited ICVAPISender
 * members. Every method follows the same four steps: write a trace entry, get its own MethodInfo
 * through a matching private delegate, pack its arguments into an object array in parameter order,
 * then build the message with CreateMessageData and send it with SMsg. The ICVAPI attribute gives
 * each method a distinct number from 0 to 14 and marks it MsgSyncType.Async.
 */
using System;
using System.Reflection;

using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.BEC;


namespace Lorvolin.PRIVATRA.ICV.SDK
{
    using System.Reflection;

    [Obfuscation(Feature = "-rename", Exclude = false)]
    public class ICVBECImportUIAPIStub : ICVAPISender, IICVBECImportUIAPI
    {
        /// <summary>
        /// The process id goes straight to the ICVAPISender constructor. The stub declares no
        /// fields, so every call relies only on what the base class keeps.
        /// </summary>
        public ICVBECImportUIAPIStub(String processId) : base(processId)
        {
        }

        /// <summary>
        /// Each private delegate has the same signature as one public method. Binding it to that
        /// method and reading .Method yields the exact MethodInfo without a lookup by name string.
        /// If a public method's parameters change, its delegate must change too, or the constructor
        /// call inside that method no longer compiles.
        /// </summary>
        private delegate void ConfirmImportDelegate(String key);

        private delegate void ErrorMessageDelegate(String key, ShowErrorInfo showErrorInfo);

        /// <summary>
        /// This one takes no parameters because ImportChange sends no arguments.
        /// </summary>
        private delegate void ImportChangeDelegate();

        private delegate void ImportErrorDelegate(String key, ShowErrorInfo resinfo);

        private delegate void ImportList_ProgressStartDelegate(String key, int max);

        private delegate void ImportList_ProgressStatusDelegate(String key, ListItem itemdata);

        private delegate void ImportList_ProgressStatus_PrgBar1ValueDelegate(String key, int value);

        private delegate void ImportList_ProgressStatus_PrgBar2ValueDelegate(String key, int value);

        private delegate void ImportList_ResultDelegate(String key, bool result, ShowErrorInfo showErrorInfo);

        /// <summary>
        /// It takes the nested FEBase.CFNRule type so that it matches ImportRegist_MetaInputRequest
        /// exactly.
        /// </summary>
        private delegate void ImportRegist_MetaInputRequestDelegate(String key, Import_MetaInputData metaInputData, FEBase.CFNRule cfnrule);

        private delegate void ImportRegist_ProgressStartDelegate(String key, int max);

        private delegate void ImportRegist_ProgressStatusDelegate(String key, String filename, ImportStatus status);

        private delegate void ImportRegist_ProgressStatus_PrgBar1ValueDelegate(String key, int value);

        private delegate void ImportRegist_ProgressStatus_PrgBar2ValueDelegate(String key, int value);

        private delegate void ImportRegist_ResultDelegate(String key, bool result, ShowErrorInfo showErrorInfo);

        /// <summary>
        /// The number in ICVAPI is unique per method, 0 here through 14 on ConfirmImport. Reusing a
        /// number would give two methods the same attribute value.
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(0, MsgSyncType.Async)]
        public void ImportList_ProgressStart(string key, int max)
        {
            ICVApplication.AppLogger.Trace("");

            // The delegate instance is built only to read its Method property and is dropped right
            // after.
            var method = (new ImportList_ProgressStartDelegate(this.ImportList_ProgressStart)).Method;
            // The int is boxed into the object array. For example, key "A" and max 10 give { "A",
            // 10 }.
            var apiParam = new object[] { key, max };
            // CreateMessageData receives both the argument values and the MethodInfo. The array
            // lists the values in the same order as the method's parameters.
            var apiMessage = this.CreateMessageData(apiParam, method);
            // The method is void, so the caller gets no result from SMsg, whatever it does with
            // the message.
            this.SMsg(apiMessage);

            return;
        }

        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(1, MsgSyncType.Async)]
        public void ImportList_ProgressStatus(string key, ListItem itemdata)
        {
            ICVApplication.AppLogger.Trace("");

            // The delegate must be ImportList_ProgressStatusDelegate because it is the one whose
            // parameters are string and ListItem.
            var method = (new ImportList_ProgressStatusDelegate(this.ImportList_ProgressStatus)).Method;
            // itemdata is stored in the array as the reference passed in. A null ListItem goes
            // into the array as null.
            var apiParam = new object[] { key, itemdata };
            var apiMessage = this.CreateMessageData(apiParam, method);
            this.SMsg(apiMessage);

            return;
        }

        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(2, MsgSyncType.Async)]
        public void ImportList_ProgressStatus_PrgBar1Value(string key, int value)
        {
            ICVApplication.AppLogger.Trace("");

            // This method and ImportList_ProgressStatus_PrgBar2Value differ only in their delegate
            // and ICVAPI number, 2 versus 3.
            var method = (new ImportList_ProgressStatus_PrgBar1ValueDelegate(this.ImportList_ProgressStatus_PrgBar1Value)).Method;
            var apiParam = new object[] { key, value };
            var apiMessage = this.CreateMessageData(apiParam, method);
            this.SMsg(apiMessage);

            return;
        }

        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(3, MsgSyncType.Async)]
        public void ImportList_ProgressStatus_PrgBar2Value(string key, int value)
        {
            ICVApplication.AppLogger.Trace("");

            var method = (new ImportList_ProgressStatus_PrgBar2ValueDelegate(this.ImportList_ProgressStatus_PrgBar2Value)).Method;
            var apiParam = new object[] { key, value };
            var apiMessage = this.CreateMessageData(apiParam, method);
            this.SMsg(apiMessage);

            return;
        }

        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(4, MsgSyncType.Async)]
        public void ImportList_Result(string key, bool result, ShowErrorInfo showErrorInfo)
        {
            ICVApplication.AppLogger.Trace("");

            var method = (new ImportList_ResultDelegate(this.ImportList_Result)).Method;
            // result is boxed as a bool. So a false outcome with an error object gives { key,
            // false, showErrorInfo }.
            var apiParam = new object[] { key, result, showErrorInfo };
            var apiMessage = this.CreateMessageData(apiParam, method);
            this.SMsg(apiMessage);

            return;
        }

        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(5, MsgSyncType.Async)]
        public void ImportRegist_ProgressStart(string key, int max)
        {
            ICVApplication.AppLogger.Trace("");

            // This method has the same parameter types as ImportList_ProgressStart, but its own
            // delegate keeps the MethodInfo pointing here rather than at the list variant.
            var method = (new ImportRegist_ProgressStartDelegate(this.ImportRegist_ProgressStart)).Method;
            var apiParam = new object[] { key, max };
            var apiMessage = this.CreateMessageData(apiParam, method);
            this.SMsg(apiMessage);

            return;
        }

        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(6, MsgSyncType.Async)]
        public void ImportRegist_ProgressStatus(string key, string filename, ImportStatus status)
        {
            ICVApplication.AppLogger.Trace("");

            var method = (new ImportRegist_ProgressStatusDelegate(this.ImportRegist_ProgressStatus)).Method;
            // status, an ImportStatus value, is boxed into the array next to filename, giving
            // three elements in parameter order.
            var apiParam = new object[] { key, filename, status };
            var apiMessage = this.CreateMessageData(apiParam, method);
            this.SMsg(apiMessage);

            return;
        }

        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(7, MsgSyncType.Async)]
        public void ImportRegist_ProgressStatus_PrgBar1Value(string key, int value)
        {
            ICVApplication.AppLogger.Trace("");

            // This is the registration counterpart of the list PrgBar1 call and carries ICVAPI
            // number 7.
            var method = (new ImportRegist_ProgressStatus_PrgBar1ValueDelegate(this.ImportRegist_ProgressStatus_PrgBar1Value)).Method;
            var apiParam = new object[] { key, value };
            var apiMessage = this.CreateMessageData(apiParam, method);
            this.SMsg(apiMessage);

            return;
        }

        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(8, MsgSyncType.Async)]
        public void ImportRegist_ProgressStatus_PrgBar2Value(string key, int value)
        {
            ICVApplication.AppLogger.Trace("");

            var method = (new ImportRegist_ProgressStatus_PrgBar2ValueDelegate(this.ImportRegist_ProgressStatus_PrgBar2Value)).Method;
            var apiParam = new object[] { key, value };
            var apiMessage = this.CreateMessageData(apiParam, method);
            this.SMsg(apiMessage);

            return;
        }

        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(9, MsgSyncType.Async)]
        public void ImportRegist_Result(string key, bool result, ShowErrorInfo showErrorInfo)
        {
            ICVApplication.AppLogger.Trace("");

            var method = (new ImportRegist_ResultDelegate(this.ImportRegist_Result)).Method;
            // This mirrors ImportList_Result, but its MethodInfo and ICVAPI number 9 keep the two
            // apart.
            var apiParam = new object[] { key, result, showErrorInfo };
            var apiMessage = this.CreateMessageData(apiParam, method);
            this.SMsg(apiMessage);

            return;
        }

        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(10, MsgSyncType.Async)]
        public void ImportRegist_MetaInputRequest(string key, Import_MetaInputData metaInputData, FEBase.CFNRule cfnrule)
        {
            ICVApplication.AppLogger.Trace("");

            var method = (new ImportRegist_MetaInputRequestDelegate(this.ImportRegist_MetaInputRequest)).Method;
            // This is the only method that sends three arguments of three different non-primitive
            // and string types: key, metaInputData and cfnrule.
            var apiParam = new object[] { key, metaInputData, cfnrule };
            var apiMessage = this.CreateMessageData(apiParam, method);
            this.SMsg(apiMessage);

            return;
        }

        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(11, MsgSyncType.Async)]
        public void ErrorMessage(string key, ShowErrorInfo showErrorInfo)
        {
            ICVApplication.AppLogger.Trace("");

            // ErrorMessage and ImportError share the parameter types string and ShowErrorInfo.
            // Each still needs its own delegate so that .Method names the right one.
            var method = (new ErrorMessageDelegate(this.ErrorMessage)).Method;
            var apiParam = new object[] { key, showErrorInfo };
            var apiMessage = this.CreateMessageData(apiParam, method);
            this.SMsg(apiMessage);

            return;
        }

        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(12, MsgSyncType.Async)]
        public void ImportError(String key, ShowErrorInfo resinfo)
        {
            ICVApplication.AppLogger.Trace("");

            var method = (new ImportErrorDelegate(this.ImportError)).Method;
            // The second argument is named resinfo here but is the same ShowErrorInfo type that
            // the other error calls send.
            var apiParam = new object[] { key, resinfo };
            var apiMessage = this.CreateMessageData(apiParam, method);
            this.SMsg(apiMessage);

            return;
        }

        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(13, MsgSyncType.Async)]
        public void ImportChange()
        {
            ICVApplication.AppLogger.Trace("");

            var method = (new ImportChangeDelegate(this.ImportChange)).Method;
            // With no parameters, the message is built from an empty array. CreateMessageData
            // still gets the MethodInfo, which alone identifies the call.
            var apiParam = new object[] { };
            var apiMessage = this.CreateMessageData(apiParam, method);
            this.SMsg(apiMessage);

            return;
        }

        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(14, MsgSyncType.Async)]
        public void ConfirmImport(String key)
        {
            ICVApplication.AppLogger.Trace("");

            var method = (new ConfirmImportDelegate(this.ConfirmImport)).Method;
            // The array holds a single element, the key, in the one parameter slot of
            // ConfirmImport.
            var apiParam = new object[] { key };
            var apiMessage = this.CreateMessageData(apiParam, method);
            this.SMsg(apiMessage);

            return;
        }
    }
}
