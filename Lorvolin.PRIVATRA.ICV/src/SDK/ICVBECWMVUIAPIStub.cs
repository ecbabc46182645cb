/*
 * Forwards each call on the IICVBECWMVUIAPI interface as an asynchronous message and does no other
 * work. Every public method takes the same path. It writes an empty trace entry, then gets its own
 * MethodInfo by wrapping itself in a matching private delegate. It packs its arguments into an
 * object array in parameter order, passes the array and the MethodInfo to the inherited
 * CreateMessageData to build an ICVAPIMessage, and hands that message to the inherited SMsg. Each
 * method has an ICVAPIAttribute that pairs it with a constant from the nested APIEnum class and
 * MsgSyncType.ASync, and no method reads what SMsg returns.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Util;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// Declares no fields of its own, and the processId given to the constructor goes straight to
    /// the ICVAPISender base. Each method is a fixed sequence with no branching and no try/catch,
    /// so an exception from CreateMessageData or SMsg reaches the caller unchanged.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class ICVBECWMVUIAPIStub : ICVAPISender, IICVBECWMVUIAPI
    {
        /// <summary>
        /// API番号（API.csのICVBECWMVUIAPIの順）
        /// </summary>
        private static class APIEnum
        {
            /// <summary>
            /// Attribute arguments must be compile-time constants, and casting an enum member to
            /// int is one, which is why these const fields can feed ICVAPIAttribute. Each value is
            /// whatever the matching ICVBECWMVUIAPI member holds, so renumbering that enum changes
            /// the number every attribute here carries without any edit to this file.
            /// </summary>
            public const int WMVConvertChange = (int)ICVBECWMVUIAPI._WMVConvertChange;
            /// <summary>
            /// The constant names add a WMV prefix that the enum members lack:
            /// WMVExportWMVList_Result reads _ExportWMVList_Result. When adding an entry, match it
            /// on the enum member, not on the constant's name.
            /// </summary>
            public const int WMVExportWMVList_Result = (int)ICVBECWMVUIAPI._ExportWMVList_Result;
            public const int WMVExportWMVPreview_Result = (int)ICVBECWMVUIAPI._ExportWMVPreview_Result;
            public const int WMVExportWMVOutput_Result = (int)ICVBECWMVUIAPI._ExportWMVOutput_Result;
            public const int WMVExportWMVDownload_ProgressStart = (int)ICVBECWMVUIAPI._ExportWMVDownload_ProgressStart;
            public const int WMVExportWMVDownload_ProgressStatus_Prg1Value = (int)ICVBECWMVUIAPI._ExportWMVDownload_ProgressStatus_Prg1Value;
            public const int WMVExportWMVDownload_ProgressStatus_Prg2Value = (int)ICVBECWMVUIAPI._ExportWMVDownload_ProgressStatus_Prg2Value;
            public const int WMVExportWMVDownload_ProgressStatus_LabelMsg = (int)ICVBECWMVUIAPI._ExportWMVDownload_ProgressStatus_LabelMsg;
            public const int WMVExportWMVDownload_ProgressEnd = (int)ICVBECWMVUIAPI._ExportWMVDownload_ProgressEnd;
            public const int WMVExportWMVOutput_ProgressStart = (int)ICVBECWMVUIAPI._ExportWMVOutput_ProgressStart;
            public const int WMVExportWMVOutput_ProgressStatus = (int)ICVBECWMVUIAPI._ExportWMVOutput_ProgressStatus;
            public const int WMVExportWMVOutput_ProgressCompleted = (int)ICVBECWMVUIAPI._ExportWMVOutput_ProgressCompleted;
            public const int WMVExportWMVOutput_ProgressEnd = (int)ICVBECWMVUIAPI._ExportWMVOutput_ProgressEnd;
            public const int WMVExportWMVOutput_ProgressCancelEnable = (int)ICVBECWMVUIAPI._ExportWMVOutput_ProgressCancelEnable;
            public const int WMVExportWMVOutput_StartHandler = (int)ICVBECWMVUIAPI._ExportWMVOutput_StartHandler;
            public const int WMVExportWMVOutput_EndHandler = (int)ICVBECWMVUIAPI._ExportWMVOutput_EndHandler;
            public const int WMVExportWMVConfirmMessage = (int)ICVBECWMVUIAPI._ExportWMVConfirmMessage;
            /// <summary>
            /// Maps to _ErrorMessage, whose enum member has no Export prefix; the ErrorMessage
            /// method below uses it.
            /// </summary>
            public const int WMVErrorMessage = (int)ICVBECWMVUIAPI._ErrorMessage;
            /// <summary>
            /// A method added to this stub takes its attribute number from a constant added here,
            /// next to these.
            /// </summary>
            public const int WMVExportWMVTabChange_Result = (int)ICVBECWMVUIAPI._ExportWMVTabChange_Result;
        }

        // コンストラクタ
        public ICVBECWMVUIAPIStub(string processId)
            : base(processId)
        {
        }

        /// <summary>
        /// Sends one MultiConvertInfo in a one-element array. It is declared before the
        /// interface-member region but follows the same sequence as the methods inside it.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(APIEnum.WMVConvertChange, MsgSyncType.ASync)]
        public void WMVConvertChange(MultiConvertInfo multiConvertInfo)
        {
            // Trace gets an empty string here and in every other method, so this call writes no
            // argument values to the log.
            ICVApplication.AppLogger.Trace("");

            // メソッド名取得
            MethodInfo id = new WMVConvertChangeDelegate(WMVConvertChange).Method;
            // The delegate built on the line above must match this method's signature at compile
            // time, and its Method property gives this method's own MethodInfo. The array keeps
            // that method's parameter order, so the MethodInfo and the values reach
            // CreateMessageData together.
            Object[] arg = { multiConvertInfo };

            // 引数をICVMessageに格納
            ICVAPIMessage msg = CreateMessageData(arg, id);

            // 送信
            SMsg(msg);
        }

        #region ICVBECWMVUIAPI メンバ
        /// <summary>
        /// Sends the success flag, the list result and the error info as one asynchronous message,
        /// in that order. Nothing here checks for null, so a null resInfo or showErrorInfo is put
        /// into the array as it is.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(APIEnum.WMVExportWMVList_Result, MsgSyncType.ASync)]
        public void ExportWMVList_Result(bool result, ExportWMVListResultInfo resInfo, Lorvolin.PRIVATRA.ICV.BEC.ShowErrorInfo showErrorInfo)
        {
            ICVApplication.AppLogger.Trace("");
            // メソッド名取得
            MethodInfo id = new ExportWMVList_ResultDelegate(ExportWMVList_Result).Method;
            Object[] arg = { result, resInfo, showErrorInfo};

            // 引数をICVMessageに格納
            ICVAPIMessage msg = CreateMessageData(arg, id);

            // 送信
            SMsg(msg);
        }

        /// <summary>
        /// Same three-part shape as ExportWMVList_Result, but the result object is an
        /// ExportDVDWMVPreviewResultInfo.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(APIEnum.WMVExportWMVPreview_Result, MsgSyncType.ASync)]
        public void ExportWMVPreview_Result(bool result, ExportDVDWMVPreviewResultInfo resInfo, Lorvolin.PRIVATRA.ICV.BEC.ShowErrorInfo showErrorInfo)
        {
            ICVApplication.AppLogger.Trace("");
            // メソッド名取得
            MethodInfo id = new ExportWMVPreview_ResultDelegate(ExportWMVPreview_Result).Method;
            // The order is flag, result, error info, matching the parameters of the MethodInfo
            // obtained above.
            Object[] arg = { result, resInfo, showErrorInfo};

            // 引数をICVMessageに格納
            ICVAPIMessage msg = CreateMessageData(arg, id);

            // 送信
            SMsg(msg);
        }

        /// <summary>
        /// Sends two arguments, the flag and the error info, with no result object.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(APIEnum.WMVExportWMVOutput_Result, MsgSyncType.ASync)]
        public void ExportWMVOutput_Result(bool result, Lorvolin.PRIVATRA.ICV.BEC.ShowErrorInfo showErrorInfo)
        {
            ICVApplication.AppLogger.Trace("");
            // メソッド名取得
            MethodInfo id = new ExportWMVOutput_ResultDelegate(ExportWMVOutput_Result).Method;
            // A two-element array; its length equals the parameter count of
            // ExportWMVOutput_Result.
            Object[] arg = { result, showErrorInfo };

            // 引数をICVMessageに格納
            ICVAPIMessage msg = CreateMessageData(arg, id);

            // 送信
            SMsg(msg);
        }

        /// <summary>
        /// The stub enforces no order among this call, the status methods and
        /// ExportWMVDownload_ProgressEnd. Each call is sent independently when it is made, and
        /// nothing is kept between calls.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(APIEnum.WMVExportWMVDownload_ProgressStart, MsgSyncType.ASync)]
        public void ExportWMVDownload_ProgressStart(int max)
        {
            ICVApplication.AppLogger.Trace("");
            // メソッド名取得
            MethodInfo id = new ExportWMVDownload_ProgressStartDelegate(ExportWMVDownload_ProgressStart).Method;
            // The int is boxed into the object array; for example, max = 100 is stored as a boxed
            // Int32 holding 100.
            Object[] arg = { max };

            // 引数をICVMessageに格納
            ICVAPIMessage msg = CreateMessageData(arg, id);

            // 送信
            SMsg(msg);
        }

        /// <summary>
        /// Sends one progress value. There is no range check against the max passed to
        /// ExportWMVDownload_ProgressStart, so a value above it is forwarded unchanged.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(APIEnum.WMVExportWMVDownload_ProgressStatus_Prg1Value, MsgSyncType.ASync)]
        public void ExportWMVDownload_ProgressStatus_Prg1Value(int value)
        {
            ICVApplication.AppLogger.Trace("");
            // メソッド名取得
            MethodInfo id = new ExportWMVDownload_ProgressStatus_Prg1ValueDelegate(ExportWMVDownload_ProgressStatus_Prg1Value).Method;
            Object[] arg = { value };

            // 引数をICVMessageに格納
            ICVAPIMessage msg = CreateMessageData(arg, id);

            // 送信
            SMsg(msg);
        }

        /// <summary>
        /// Same as the Prg1Value method except for its API number and its MethodInfo. These two
        /// values are all that separate the two otherwise identical single-int messages.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(APIEnum.WMVExportWMVDownload_ProgressStatus_Prg2Value, MsgSyncType.ASync)]
        public void ExportWMVDownload_ProgressStatus_Prg2Value(int value)
        {
            ICVApplication.AppLogger.Trace("");
            // メソッド名取得
            MethodInfo id = new ExportWMVDownload_ProgressStatus_Prg2ValueDelegate(ExportWMVDownload_ProgressStatus_Prg2Value).Method;
            Object[] arg = { value };

            // 引数をICVMessageに格納
            ICVAPIMessage msg = CreateMessageData(arg, id);

            // 送信
            SMsg(msg);
        }

        /// <summary>
        /// Forwards the label text; a null or empty string goes into the array without change.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(APIEnum.WMVExportWMVDownload_ProgressStatus_LabelMsg, MsgSyncType.ASync)]
        public void ExportWMVDownload_ProgressStatus_LabelMsg(string lblMsg)
        {
            ICVApplication.AppLogger.Trace("");
            // メソッド名取得
            MethodInfo id = new ExportWMVDownload_ProgressStatus_LabelMsgDelegate(ExportWMVDownload_ProgressStatus_LabelMsg).Method;
            // A single-element array even for one string, so every method passes the same argument
            // shape.
            Object[] arg = { lblMsg };

            // 引数をICVMessageに格納
            ICVAPIMessage msg = CreateMessageData(arg, id);

            // 送信
            SMsg(msg);
        }

        /// <summary>
        /// Parameterless end notice for the download progress, sent as its own message.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(APIEnum.WMVExportWMVDownload_ProgressEnd, MsgSyncType.ASync)]
        public void ExportWMVDownload_ProgressEnd()
        {
            ICVApplication.AppLogger.Trace("");
            // メソッド名取得
            MethodInfo id = new ExportWMVDownload_ProgressEndDelegate(ExportWMVDownload_ProgressEnd).Method;
            // A zero-length array, not null, which matches the parameterless signature whose
            // MethodInfo goes with it.
            Object[] arg = { };

            // 引数をICVMessageに格納
            ICVAPIMessage msg = CreateMessageData(arg, id);

            // 送信
            SMsg(msg);
        }

        /// <summary>
        /// Sends two maxima and a WMVProgressType in one message; the enum value is boxed together
        /// with the ints.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(APIEnum.WMVExportWMVOutput_ProgressStart, MsgSyncType.ASync)]
        public void ExportWMVOutput_ProgressStart(int prg1Max, int prg2Max, WMVProgressType type)
        {
            ICVApplication.AppLogger.Trace("");
            // メソッド名取得
            MethodInfo id = new ExportWMVOutput_ProgressStartDelegate(ExportWMVOutput_ProgressStart).Method;
            // Order is prg1Max, prg2Max, type; swapping the two ints here would still compile but
            // would send them in the wrong positions.
            Object[] arg = { prg1Max, prg2Max, type };

            // 引数をICVMessageに格納
            ICVAPIMessage msg = CreateMessageData(arg, id);

            // 送信
            SMsg(msg);
        }

        /// <summary>
        /// Each call forwards one ExportDVDWMVOutputProgressInfo, so every status update becomes a
        /// separate asynchronous message.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(APIEnum.WMVExportWMVOutput_ProgressStatus, MsgSyncType.ASync)]
        public void ExportWMVOutput_ProgressStatus(ExportDVDWMVOutputProgressInfo prgInfo)
        {
            ICVApplication.AppLogger.Trace("");
            // メソッド名取得
            MethodInfo id = new ExportWMVOutput_ProgressStatusDelegate(ExportWMVOutput_ProgressStatus).Method;
            Object[] arg = { prgInfo };

            // 引数をICVMessageに格納
            ICVAPIMessage msg = CreateMessageData(arg, id);

            // 送信
            SMsg(msg);
        }

        /// <summary>
        /// This method and ExportWMVOutput_ProgressEnd both take no arguments. Only their API
        /// number and MethodInfo tell their messages apart.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(APIEnum.WMVExportWMVOutput_ProgressCompleted, MsgSyncType.ASync)]
        public void ExportWMVOutput_ProgressCompleted()
        {
            ICVApplication.AppLogger.Trace("");
            // メソッド名取得
            MethodInfo id = new ExportWMVOutput_ProgressCompletedDelegate(ExportWMVOutput_ProgressCompleted).Method;
            Object[] arg = { };

            // 引数をICVMessageに格納
            ICVAPIMessage msg = CreateMessageData(arg, id);

            // 送信
            SMsg(msg);
        }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(APIEnum.WMVExportWMVOutput_ProgressEnd, MsgSyncType.ASync)]
        public void ExportWMVOutput_ProgressEnd()
        {
            ICVApplication.AppLogger.Trace("");
            // メソッド名取得
            MethodInfo id = new ExportWMVOutput_ProgressEndDelegate(ExportWMVOutput_ProgressEnd).Method;
            Object[] arg = { };

            // 引数をICVMessageに格納
            ICVAPIMessage msg = CreateMessageData(arg, id);

            // 送信
            SMsg(msg);
        }

        /// <summary>
        /// Forwards the enable flag as the only argument.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(APIEnum.WMVExportWMVOutput_ProgressCancelEnable, MsgSyncType.ASync)]
        public void ExportWMVOutput_ProgressCancelEnable(bool enable)
        {
            ICVApplication.AppLogger.Trace("");
            // メソッド名取得
            MethodInfo id = new ExportWMVOutput_ProgressCancelEnableDelegate(ExportWMVOutput_ProgressCancelEnable).Method;
            Object[] arg = { enable };

            // 引数をICVMessageに格納
            ICVAPIMessage msg = CreateMessageData(arg, id);

            // 送信
            SMsg(msg);
        }

        /// <summary>
        /// This method and ExportWMVOutput_EndHandler are independent messages; nothing in the stub
        /// pairs a start with its end.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(APIEnum.WMVExportWMVOutput_StartHandler,MsgSyncType.ASync)]
        public void ExportWMVOutput_StartHandler()
        {
            ICVApplication.AppLogger.Trace("");
            // メソッド名取得
            MethodInfo id = new ExportWMVOutput_StartHandlerDelegate(ExportWMVOutput_StartHandler).Method;
            Object[] arg = { };

            // 引数をICVMessageに格納
            ICVAPIMessage msg = CreateMessageData(arg, id);

            // 送信
            SMsg(msg);
        }

        /// <summary>
        /// Sends whether the run was canceled together with a BesErrorID; the enum is boxed next to
        /// the bool.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(APIEnum.WMVExportWMVOutput_EndHandler,MsgSyncType.ASync)]
        public void ExportWMVOutput_EndHandler(bool isCanceled, Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID errorID)
        {
            ICVApplication.AppLogger.Trace("");
            // メソッド名取得
            MethodInfo id = new ExportWMVOutput_EndHandlerDelegate(ExportWMVOutput_EndHandler).Method;
            // Order is isCanceled first, then errorID, as in the signature.
            Object[] arg = { isCanceled ,errorID};

            // 引数をICVMessageに格納
            ICVAPIMessage msg = CreateMessageData(arg, id);

            // 送信
            SMsg(msg);
        }

        /// <summary>
        /// Parameterless notice; like every other method here, it does not read the value SMsg
        /// returns.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(APIEnum.WMVExportWMVConfirmMessage, MsgSyncType.ASync)]
        public void ExportWMVConfirmMessage()
        {
            ICVApplication.AppLogger.Trace("");

            // メソッド名取得
            MethodInfo id = new ExportWMVConfirmMessageDelegate(ExportWMVConfirmMessage).Method;
            Object[] arg = { };

            // 引数をICVMessageに格納
            ICVAPIMessage msg = CreateMessageData(arg, id);

            // 送信
            SMsg(msg);
        }

        /// <summary>
        /// Takes only the ShowErrorInfo, without the success flag that the _Result methods send
        /// with it.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(APIEnum.WMVErrorMessage, MsgSyncType.ASync)]
        public void ErrorMessage(Lorvolin.PRIVATRA.ICV.BEC.ShowErrorInfo resinfo)
        {
            ICVApplication.AppLogger.Trace("");

            // メソッド名取得
            MethodInfo id = new ErrorMessageDelegate(ErrorMessage).Method;
            Object[] arg = { resinfo };

            // 引数をICVMessageに格納
            ICVAPIMessage msg = CreateMessageData(arg, id);

            // 送信
            SMsg(msg);
        }

        /// <summary>
        /// Sends a MultiConvertInfo, the same type WMVConvertChange sends, between a success flag
        /// and the error info.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(APIEnum.WMVExportWMVTabChange_Result, MsgSyncType.ASync)]
        public void ExportWMVTabChange_Result(bool result, MultiConvertInfo multiConvertInfo, Lorvolin.PRIVATRA.ICV.BEC.ShowErrorInfo showErrorInfo)
        {
            ICVApplication.AppLogger.Trace("");

            // メソッド名取得
            MethodInfo id = new ExportWMVTabChange_ResultDelegate(ExportWMVTabChange_Result).Method;
            // Three elements in parameter order: flag, conversion info, error info.
            Object[] arg = { result, multiConvertInfo, showErrorInfo};

            // 引数をICVMessageに格納
            ICVAPIMessage msg = CreateMessageData(arg, id);

            // 送信
            SMsg(msg);
        }
        #endregion

        //--deridget saction--
        #region デリゲート
        private delegate void ExportWMVList_ResultDelegate(bool result, ExportWMVListResultInfo resInfo, Lorvolin.PRIVATRA.ICV.BEC.ShowErrorInfo showErrorInfo);
        /// <summary>
        /// Each private delegate copies the signature of one public method, so that building it
        /// over that method compiles. If a method's parameters change, its delegate here must
        /// change too, or the class stops building.
        /// </summary>
        private delegate void ExportWMVPreview_ResultDelegate(bool result, ExportDVDWMVPreviewResultInfo resInfo, Lorvolin.PRIVATRA.ICV.BEC.ShowErrorInfo showErrorInfo);
        private delegate void ExportWMVOutput_ResultDelegate(bool result, Lorvolin.PRIVATRA.ICV.BEC.ShowErrorInfo showErrorInfo);
        private delegate void ExportWMVDownload_ProgressStartDelegate(int max);
        private delegate void ExportWMVDownload_ProgressStatus_Prg1ValueDelegate(int value);
        private delegate void ExportWMVDownload_ProgressStatus_Prg2ValueDelegate(int value);
        private delegate void ExportWMVDownload_ProgressStatus_LabelMsgDelegate(string lblMsg);
        private delegate void ExportWMVDownload_ProgressEndDelegate();
        private delegate void ExportWMVOutput_ProgressStartDelegate(int prg1Max, int prg2Max, WMVProgressType type);
        private delegate void ExportWMVOutput_ProgressStatusDelegate(ExportDVDWMVOutputProgressInfo prgInfo);
        private delegate void ExportWMVOutput_ProgressCompletedDelegate();
        private delegate void ExportWMVOutput_ProgressEndDelegate();
        private delegate void ExportWMVOutput_ProgressCancelEnableDelegate(bool enable);
        private delegate void ExportWMVOutput_StartHandlerDelegate();
        private delegate void ExportWMVOutput_EndHandlerDelegate(bool isCanceled, Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID errorID);
        private delegate void ExportWMVConfirmMessageDelegate();
        private delegate void ErrorMessageDelegate(Lorvolin.PRIVATRA.ICV.BEC.ShowErrorInfo resinfo);
        /// <summary>
        /// This delegate belongs to WMVConvertChange, which is declared before the interface-member
        /// region, and is grouped here with the rest.
        /// </summary>
        private delegate void WMVConvertChangeDelegate(MultiConvertInfo multiConvertInfo);
        private delegate void ExportWMVTabChange_ResultDelegate(bool result, MultiConvertInfo multiConvertInfo, Lorvolin.PRIVATRA.ICV.BEC.ShowErrorInfo showErrorInfo);
        #endregion //デリゲート
    }
}
