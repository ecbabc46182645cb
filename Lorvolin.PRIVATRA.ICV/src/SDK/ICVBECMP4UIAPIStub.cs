/*
 * Turns each call on the IICVBECMP4UIAPI interface into a message instead of doing the work
 * locally. ICVBECMP4UIAPIStub extends ICVAPISender, and each of its 52 public methods follows the
 * same four steps. It logs a trace entry, gets its own MethodInfo through a matching private
 * delegate, and boxes its arguments into an object array in parameter order. It then passes the
 * array and MethodInfo to the inherited CreateMessageData and hands the resulting ICVAPIMessage to
 * SMsg. Every method returns void and is marked MsgSyncType.NOSYNC. Each carries a distinct ICVAPI
 * number from 0 to 51 in declaration order, and the constructor passes processId straight to the
 * base class.
 */
namespace Lorvolin.PRIVATRA.ICV.SDK
{
    using System;
    using Lorvolin.PRIVATRA.ICV.APFW.Core;
    using Lorvolin.PRIVATRA.ICV.BEC;
    using Lorvolin.PRIVATRA.ICV.BES.Base;
    using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Reflection;


    /// <summary>
    /// IICVBECMP4UIAPIStub
    /// </summary>
    [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
    public class ICVBECMP4UIAPIStub : ICVAPISender, IICVBECMP4UIAPI
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ICVBECMP4UIAPIStub(string processId)
            : base(processId)
        {
        }

        /// <summary>
        /// MP4ConvertChange
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(0, MsgSyncType.NOSYNC)]
        public void MP4ConvertChange(MultiConvertInfo multiConvertInfo)
        {
            // Logs a trace entry with an empty message before any packing, so the entry is written
            // even if building the message later throws.
            ICVApplication.AppLogger.Trace("");
            // Binding the private delegate to this very method and reading .Method yields the
            // MethodInfo of MP4ConvertChange itself, including its ICVAPI attribute; the delegate
            // is never invoked. Its parameter types must match this method exactly or the line
            // fails to compile, so a signature change needs the delegate at the bottom of the
            // class changed too.
            MethodInfo mi = new MP4ConvertChangeDelegate(MP4ConvertChange).Method;
            // The array is positional: keep element order equal to parameter order so the values
            // line up with the MethodInfo they are sent with.
            object[] obj = { multiConvertInfo };
            // CreateMessageData is inherited from ICVAPISender and receives both the argument
            // values and the description of the method they belong to.
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            // SMsg, also inherited, takes the built message; this method is void and its attribute
            // says NOSYNC, so nothing is read back here.
            SMsg(msgdata);
        }

        /// <summary>
        /// ExportMP4List_Result
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(1, MsgSyncType.NOSYNC)]
        public void ExportMP4List_Result(bool result, ExportMP4ListResultInfo resInfo, ShowErrorInfo showErrorInfo)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new ExportMP4List_ResultDelegate(ExportMP4List_Result).Method;
            // The bool is boxed, while resInfo and showErrorInfo go in as references; none of the
            // three is checked for null before sending.
            object[] obj = { result, resInfo, showErrorInfo };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// ExportMP4Preview_Result
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(2, MsgSyncType.NOSYNC)]
        public void ExportMP4Preview_Result(bool result, ExportMP4PreviewResultInfo resInfo, ShowErrorInfo showErrorInfo)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new ExportMP4Preview_ResultDelegate(ExportMP4Preview_Result).Method;
            // Same layout as ExportMP4List_Result except that resInfo is an
            // ExportMP4PreviewResultInfo, so the two methods use separate delegates and produce
            // different MethodInfos.
            object[] obj = { result, resInfo, showErrorInfo };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// ExportMP4Output_Result
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(3, MsgSyncType.NOSYNC)]
        public void ExportMP4Output_Result(bool result, ShowErrorInfo showErrorInfo)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new ExportMP4Output_ResultDelegate(ExportMP4Output_Result).Method;
            // Only two elements, result then showErrorInfo; unlike MP4ExportOutput_Result further
            // down, no cancel flag is sent.
            object[] obj = { result, showErrorInfo };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// ExportMP4Download_ProgressStart
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(4, MsgSyncType.NOSYNC)]
        public void ExportMP4Download_ProgressStart(int max)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new ExportMP4Download_ProgressStartDelegate(ExportMP4Download_ProgressStart).Method;
            // The int max is boxed as given; zero or a negative value is sent unchanged because
            // this stub checks no range.
            object[] obj = { max };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// ExportMP4Download_ProgressStatus_Prg1Value
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(5, MsgSyncType.NOSYNC)]
        public void ExportMP4Download_ProgressStatus_Prg1Value(int value)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new ExportMP4Download_ProgressStatus_Prg1ValueDelegate(ExportMP4Download_ProgressStatus_Prg1Value).Method;
            // value goes out as given; whether it lies within the max sent by
            // ExportMP4Download_ProgressStart is not checked here.
            object[] obj = { value };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// ExportMP4Download_ProgressStatus_Prg2Value
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(6, MsgSyncType.NOSYNC)]
        public void ExportMP4Download_ProgressStatus_Prg2Value(int value)
        {
            ICVApplication.AppLogger.Trace("");
            // A separate delegate from the Prg1 one is needed even though both take a single int,
            // because each must bind to its own method to yield that method's MethodInfo.
            MethodInfo mi = new ExportMP4Download_ProgressStatus_Prg2ValueDelegate(ExportMP4Download_ProgressStatus_Prg2Value).Method;
            object[] obj = { value };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// ExportMP4Download_ProgressStatus_LabelMsg
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(7, MsgSyncType.NOSYNC)]
        public void ExportMP4Download_ProgressStatus_LabelMsg(string lblMsg)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new ExportMP4Download_ProgressStatus_LabelMsgDelegate(ExportMP4Download_ProgressStatus_LabelMsg).Method;
            // lblMsg may be null or empty; it is placed in the array as is.
            object[] obj = { lblMsg };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// ExportMP4Download_ProgressEnd
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(8, MsgSyncType.NOSYNC)]
        public void ExportMP4Download_ProgressEnd()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new ExportMP4Download_ProgressEndDelegate(ExportMP4Download_ProgressEnd).Method;
            // For a method without parameters the array is empty but not null, so
            // CreateMessageData is still given an array.
            object[] obj = { };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// ExportMP4Output_ProgressStart
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(9, MsgSyncType.NOSYNC)]
        public void ExportMP4Output_ProgressStart(int prg1Max, int prg2Max, MP4ProgressType type)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new ExportMP4Output_ProgressStartDelegate(ExportMP4Output_ProgressStart).Method;
            // Three elements in signature order: prg1Max, prg2Max, then the MP4ProgressType value,
            // boxed as its enum type.
            object[] obj = { prg1Max, prg2Max, type };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// ExportMP4Output_ProgressStatus
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(10, MsgSyncType.NOSYNC)]
        public void ExportMP4Output_ProgressStatus(ExportDVDWMVOutputProgressInfo prgInfo)
        {
            ICVApplication.AppLogger.Trace("");
            // The parameter type is ExportDVDWMVOutputProgressInfo and the delegate repeats that
            // type; changing one without the other breaks the delegate creation at compile time.
            MethodInfo mi = new ExportMP4Output_ProgressStatusDelegate(ExportMP4Output_ProgressStatus).Method;
            object[] obj = { prgInfo };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// ExportMP4Output_ProgressCompleted
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(11, MsgSyncType.NOSYNC)]
        public void ExportMP4Output_ProgressCompleted()
        {
            ICVApplication.AppLogger.Trace("");
            // Parameterless like ExportMP4Output_ProgressEnd, but with its own delegate, so the
            // two produce different MethodInfos and carry ICVAPI numbers 11 and 12.
            MethodInfo mi = new ExportMP4Output_ProgressCompletedDelegate(ExportMP4Output_ProgressCompleted).Method;
            object[] obj = { };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// ExportMP4Output_ProgressEnd
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(12, MsgSyncType.NOSYNC)]
        public void ExportMP4Output_ProgressEnd()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new ExportMP4Output_ProgressEndDelegate(ExportMP4Output_ProgressEnd).Method;
            // The MethodInfo, not this empty array, is what differs between this call and
            // ExportMP4Output_ProgressCompleted.
            object[] obj = { };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// ExportMP4Output_ProgressCancelEnable
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(13, MsgSyncType.NOSYNC)]
        public void ExportMP4Output_ProgressCancelEnable(bool enable)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new ExportMP4Output_ProgressCancelEnableDelegate(ExportMP4Output_ProgressCancelEnable).Method;
            // The single bool is boxed; true and false both produce a one-element array.
            object[] obj = { enable };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// ExportMP4Output_StartHandler
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(14, MsgSyncType.NOSYNC)]
        public void ExportMP4Output_StartHandler()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new ExportMP4Output_StartHandlerDelegate(ExportMP4Output_StartHandler).Method;
            // No arguments; like every method here, calling it only logs, builds and sends a
            // message, since the class holds no fields of its own.
            object[] obj = { };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// ExportMP4Output_EndHandler
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(15, MsgSyncType.NOSYNC)]
        public void ExportMP4Output_EndHandler(bool isCanceled, BesErrorID errorID)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new ExportMP4Output_EndHandlerDelegate(ExportMP4Output_EndHandler).Method;
            // isCanceled comes first and the BesErrorID second, matching the signature; the error
            // ID is added as given.
            object[] obj = { isCanceled, errorID };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// ExportMP4ConfirmMessage
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(16, MsgSyncType.NOSYNC)]
        public void ExportMP4ConfirmMessage()
        {
            ICVApplication.AppLogger.Trace("");
            // Same lookup pattern; ExportMP4ConfirmMessageDelegate takes no parameters, matching
            // this method.
            MethodInfo mi = new ExportMP4ConfirmMessageDelegate(ExportMP4ConfirmMessage).Method;
            object[] obj = { };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }


        /// <summary>
        /// ErrorMessage
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(17, MsgSyncType.NOSYNC)]
        public void ErrorMessage(ShowErrorInfo resinfo)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new ErrorMessageDelegate(ErrorMessage).Method;
            // resinfo is the only element; a null ShowErrorInfo still produces a one-element array
            // holding null.
            object[] obj = { resinfo };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// ExportMP4Output_ProgressCaptionChange
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(18, MsgSyncType.NOSYNC)]
        public void ExportMP4Output_ProgressCaptionChange(MP4ProgressType type)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new ExportMP4Output_ProgressCaptionChangeDelegate(ExportMP4Output_ProgressCaptionChange).Method;
            // Sends only the MP4ProgressType, the same enum that ExportMP4Output_ProgressStart
            // carries as its third element.
            object[] obj = { type };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// RedactPublishChange
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(19, MsgSyncType.NOSYNC)]
        public void RedactPublishChange(List<String> contentsIdList, ContentsKind kind, string recver)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new RedactPublishChangeDelegate(RedactPublishChange).Method;
            // The array holds a reference to contentsIdList, not a copy of it, followed by the
            // ContentsKind value and recver; an empty or null list is passed on unchanged.
            object[] obj = { contentsIdList, kind, recver };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// RedactPublishList_Result
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(20, MsgSyncType.NOSYNC)]
        public void RedactPublishList_Result(bool result, ExportMP4ListResultInfo resInfo, ShowErrorInfo showErrorInfo)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new RedactPublishList_ResultDelegate(RedactPublishList_Result).Method;
            // Takes the same argument types as ExportMP4List_Result, including
            // ExportMP4ListResultInfo, yet its own delegate gives it a distinct MethodInfo and
            // ICVAPI number 20.
            object[] obj = { result, resInfo, showErrorInfo };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// RedactPublishPreview_Result
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(21, MsgSyncType.NOSYNC)]
        public void RedactPublishPreview_Result(bool result, ExportMP4PreviewResultInfo resInfo, MP4PreviewOSDPostion pos, ShowErrorInfo showErrorInfo)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new RedactPublishPreview_ResultDelegate(RedactPublishPreview_Result).Method;
            // Four elements, with pos third between resInfo and showErrorInfo, which is where this
            // differs from ExportMP4Preview_Result; moving pos in the array without moving it in
            // the signature would misalign values and parameters.
            object[] obj = { result, resInfo, pos, showErrorInfo };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// GetMP4Info_Result
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(22, MsgSyncType.NOSYNC)]
        public void GetMP4Info_Result(List<MP4ConvertInfo> result)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new GetMP4Info_ResultDelegate(GetMP4Info_Result).Method;
            // The only parameter is a list named result, not a bool as in most methods ending in
            // _Result, so the array has one element holding that list.
            object[] obj = { result };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// MP4ConvertRequest_Result
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(23, MsgSyncType.NOSYNC)]
        public void MP4ConvertRequest_Result(bool result, List<MP4ConvertInfo> resInfo, List<ClipHistoryInfo> clipInfo, ShowErrorInfo showErrorInfo)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new MP4ConvertRequest_ResultDelegate(MP4ConvertRequest_Result).Method;
            // Two lists travel side by side, the MP4ConvertInfo entries and then the
            // ClipHistoryInfo entries; neither is checked for null or emptiness here.
            object[] obj = { result, resInfo, clipInfo, showErrorInfo };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// MP4StatusMonitorStart_Result
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(24, MsgSyncType.NOSYNC)]
        public void MP4StatusMonitorStart_Result(List<MP4ConvertInfo> mp4ConvertInfo, List<ClipHistoryInfo> clipInfo, string timezone)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new MP4StatusMonitorStart_ResultDelegate(MP4StatusMonitorStart_Result).Method;
            // There is no bool result here; the two lists and the timezone string are sent in
            // signature order, with timezone passed through as text.
            object[] obj = { mp4ConvertInfo, clipInfo, timezone };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// MP4ExportOutput_Result
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(25, MsgSyncType.NOSYNC)]
        public void MP4ExportOutput_Result(bool result, ShowErrorInfo showErrorInfo, bool isCancel)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new MP4ExportOutput_ResultDelegate(MP4ExportOutput_Result).Method;
            // isCancel is last here, whereas Redact_Result and ReIngest_Result put their cancel
            // flag fourth; each array follows its own method's signature.
            object[] obj = { result, showErrorInfo, isCancel };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// MP4ExportOutput_ProgressStart
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(26, MsgSyncType.NOSYNC)]
        public void MP4ExportOutput_ProgressStart(int prg1max, int prg2max)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new MP4ExportOutput_ProgressStartDelegate(MP4ExportOutput_ProgressStart).Method;
            // Two maxima and no progress type, unlike ExportMP4Output_ProgressStart, which adds an
            // MP4ProgressType as a third element.
            object[] obj = { prg1max, prg2max };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// MP4ExportOutput_ProgressStatus_PrgBar1ValueMinMax
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(27, MsgSyncType.NOSYNC)]
        public void MP4ExportOutput_ProgressStatus_PrgBar1ValueMinMax(int min, int max, int value)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new MP4ExportOutput_ProgressStatus_PrgBar1ValueMinMaxDelegate(MP4ExportOutput_ProgressStatus_PrgBar1ValueMinMax).Method;
            // Order is min, max, value: a call with 0, 100 and 40 yields an array holding 0, 100
            // and 40 in that order, and no check that value lies between min and max is made here.
            object[] obj = { min, max, value };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// MP4ExportOutput_ProgressStatus_PrgBar1Value
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(28, MsgSyncType.NOSYNC)]
        public void MP4ExportOutput_ProgressStatus_PrgBar1Value(int value)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new MP4ExportOutput_ProgressStatus_PrgBar1ValueDelegate(MP4ExportOutput_ProgressStatus_PrgBar1Value).Method;
            // Carries only value; min and max are sent only by the MinMax method above.
            object[] obj = { value };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// MP4ExportOutput_ProgressStatus_PrgBar2ValueMinMax
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(29, MsgSyncType.NOSYNC)]
        public void MP4ExportOutput_ProgressStatus_PrgBar2ValueMinMax(int min, int max, int value)
        {
            ICVApplication.AppLogger.Trace("");
            // Bar 2 has its own MinMax and Value pair mirroring bar 1. Each method needs its own
            // delegate, so another bar would mean two methods, two delegates and two new ICVAPI
            // numbers.
            MethodInfo mi = new MP4ExportOutput_ProgressStatus_PrgBar2ValueMinMaxDelegate(MP4ExportOutput_ProgressStatus_PrgBar2ValueMinMax).Method;
            object[] obj = { min, max, value };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// MP4ExportOutput_ProgressStatus_PrgBar2Value
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(30, MsgSyncType.NOSYNC)]
        public void MP4ExportOutput_ProgressStatus_PrgBar2Value(int value)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new MP4ExportOutput_ProgressStatus_PrgBar2ValueDelegate(MP4ExportOutput_ProgressStatus_PrgBar2Value).Method;
            // A single boxed int, laid out like MP4ExportOutput_ProgressStatus_PrgBar1Value but
            // tied to a different MethodInfo.
            object[] obj = { value };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// MP4ExportOutput_ProgressLabelMsg
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(31, MsgSyncType.NOSYNC)]
        public void MP4ExportOutput_ProgressLabelMsg(string lblMsg)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new MP4ExportOutput_ProgressLabelMsgDelegate(MP4ExportOutput_ProgressLabelMsg).Method;
            // lblMsg is passed as is, like ExportMP4Download_ProgressStatus_LabelMsg; the two
            // calls differ only in the method they describe.
            object[] obj = { lblMsg };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// MP4ExportOutput_ConformRequest
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(32, MsgSyncType.NOSYNC)]
        public void MP4ExportOutput_ConformRequest(string filepath)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new MP4ExportOutput_ConformRequestDelegate(MP4ExportOutput_ConformRequest).Method;
            // filepath is sent as a plain string; no path validation or existence check happens
            // before sending.
            object[] obj = { filepath };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// GetRequestType_Result
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(33, MsgSyncType.NOSYNC)]
        public void GetRequestType_Result(bool result, RequestType requestType, ShowErrorInfo showErrorInfo)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new GetRequestType_ResultDelegate(GetRequestType_Result).Method;
            // RequestType sits in the middle, between the bool result and showErrorInfo.
            object[] obj = { result, requestType, showErrorInfo };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// ChangeMP4EditInfo_Result
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(34, MsgSyncType.NOSYNC)]
        public void ChangeMP4EditInfo_Result(bool result, ShowErrorInfo showErrorInfo, bool close)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new ChangeMP4EditInfo_ResultDelegate(ChangeMP4EditInfo_Result).Method;
            // close comes last, after showErrorInfo. Swapping it with result in the array would
            // not be caught by the compiler, because both are bool and the array is typed
            // object[].
            object[] obj = { result, showErrorInfo, close };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// DeleteHistoryRequest_Result
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(35, MsgSyncType.NOSYNC)]
        public void DeleteHistoryRequest_Result(bool result, List<ClipHistoryInfo> clipInfo, ShowErrorInfo showErrorInfo)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new DeleteHistoryRequest_ResultDelegate(DeleteHistoryRequest_Result).Method;
            // Sends result, then the ClipHistoryInfo list, then showErrorInfo.
            object[] obj = { result, clipInfo, showErrorInfo };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// MP4DeleteRequest_Result
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(36, MsgSyncType.NOSYNC)]
        public void MP4DeleteRequest_Result(bool result, List<MP4ConvertInfo> convinfo, ShowErrorInfo showErrorInfo)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new MP4DeleteRequest_ResultDelegate(MP4DeleteRequest_Result).Method;
            // Same three-part layout as DeleteHistoryRequest_Result, but with a list of
            // MP4ConvertInfo in the middle.
            object[] obj = { result, convinfo, showErrorInfo };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// MP4PreparePlay_Result
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(37, MsgSyncType.NOSYNC)]
        public void MP4PreparePlay_Result()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new MP4PreparePlay_ResultDelegate(MP4PreparePlay_Result).Method;
            // Although named as a result, it carries no values; the MethodInfo is the only
            // information handed to CreateMessageData.
            object[] obj = { };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// GetPublishRuleInfo_Result
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(38, MsgSyncType.NOSYNC)]
        public void GetPublishRuleInfo_Result(bool result, string contentsId, List<PublishRuleInfo> ruleInfo, string ScreenType, ShowErrorInfo showErrorInfo)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new GetPublishRuleInfo_ResultDelegate(GetPublishRuleInfo_Result).Method;
            // Five elements, as many as Redact_Result, and only ReIngest_Result has more;
            // ScreenType is a string placed fourth, before showErrorInfo.
            object[] obj = { result, contentsId, ruleInfo, ScreenType, showErrorInfo };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// AddPublishInfoRequest_Result
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(39, MsgSyncType.NOSYNC)]
        public void AddPublishInfoRequest_Result(bool result, ShowErrorInfo showErrorInfo, List<MP4ConvertInfo> resInfo)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new AddPublishInfoRequest_ResultDelegate(AddPublishInfoRequest_Result).Method;
            // showErrorInfo comes second and the MP4ConvertInfo list last, the reverse of the
            // list-then-error order in MP4DeleteRequest_Result.
            object[] obj = { result, showErrorInfo, resInfo };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// GetMP4HistoryRequest_Result
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(40, MsgSyncType.NOSYNC)]
        public void GetMP4HistoryRequest_Result(bool result, List<MP4HistoryInfo> mp4HistoryInfoList, ShowErrorInfo showErrorInfo)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new GetMP4HistoryRequest_ResultDelegate(GetMP4HistoryRequest_Result).Method;
            // Sends result, a list of MP4HistoryInfo, then showErrorInfo; an empty list still
            // produces a three-element array.
            object[] obj = { result, mp4HistoryInfoList, showErrorInfo };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// Redact_Result
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(41, MsgSyncType.NOSYNC)]
        public void Redact_Result(bool result, List<MP4ConvertInfo> resInfo, ShowErrorInfo showErrorInfo, bool isCancel, long requestid)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new Redact_ResultDelegate(Redact_Result).Method;
            // Five elements ending with requestid, a boxed long; it is the only long argument in
            // this class.
            object[] obj = { result, resInfo, showErrorInfo, isCancel, requestid };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// Redact_ProgressStart
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(42, MsgSyncType.NOSYNC)]
        public void Redact_ProgressStart(int max)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new Redact_ProgressStartDelegate(Redact_ProgressStart).Method;
            // Sends max alone. This progress group has a single value method,
            // Redact_ProgressStatus_PrgValue, rather than the Prg1/Prg2 pair of the download
            // group.
            object[] obj = { max };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// Redact_ProgressStatus_PrgValue
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(43, MsgSyncType.NOSYNC)]
        public void Redact_ProgressStatus_PrgValue(int value)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new Redact_ProgressStatus_PrgValueDelegate(Redact_ProgressStatus_PrgValue).Method;
            // value is sent without being compared with the max given to Redact_ProgressStart.
            object[] obj = { value };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// Redact_ProgressEnd
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(44, MsgSyncType.NOSYNC)]
        public void Redact_ProgressEnd()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new Redact_ProgressEndDelegate(Redact_ProgressEnd).Method;
            // An empty array again; only the MethodInfo tells this call apart from the other
            // parameterless ones.
            object[] obj = { };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// ReIngest_ProgressStart
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(45, MsgSyncType.NOSYNC)]
        public void ReIngest_ProgressStart(int max)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new ReIngest_ProgressStartDelegate(ReIngest_ProgressStart).Method;
            // Same layout as Redact_ProgressStart but bound to its own delegate, so it carries
            // ICVAPI number 45 instead of 42.
            object[] obj = { max };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// ReIngest_ProgressStatus_PrgBarValue
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(46, MsgSyncType.NOSYNC)]
        public void ReIngest_ProgressStatus_PrgBarValue(int value)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new ReIngest_ProgressStatus_PrgBarValueDelegate(ReIngest_ProgressStatus_PrgBarValue).Method;
            // A single boxed int with no bounds attached; the max comes only from
            // ReIngest_ProgressStart.
            object[] obj = { value };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// ReIngest_Result
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(47, MsgSyncType.NOSYNC)]
        public void ReIngest_Result(bool result, List<MP4ConvertInfo> resInfo, ShowErrorInfo showErrorInfo, bool isCancel
            , string msg1, string msg2, string msg3, string msg4, string msg5)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new ReIngest_ResultDelegate(ReIngest_Result).Method;
            // Nine elements, the longest array here: result, resInfo, showErrorInfo and isCancel,
            // then msg1 through msg5 in order. A null msg still occupies its slot, so the later
            // positions never shift.
            object[] obj = { result, resInfo, showErrorInfo, isCancel, msg1, msg2, msg3, msg4, msg5 };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// ReIngest_ProgressEnd
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(48, MsgSyncType.NOSYNC)]
        public void ReIngest_ProgressEnd()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new ReIngest_ProgressEndDelegate(ReIngest_ProgressEnd).Method;
            // Parameterless, closing the ReIngest group of start, value, result and end methods
            // numbered 45 to 48.
            object[] obj = { };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// Redact_ConformRequest
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(49, MsgSyncType.NOSYNC)]
        public void Redact_ConformRequest(string filepath)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new Redact_ConformRequestDelegate(Redact_ConformRequest).Method;
            // filepath goes out unchanged, as in MP4ExportOutput_ConformRequest, but under a
            // different MethodInfo.
            object[] obj = { filepath };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// ExistMP4EditInfo_Result
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(50, MsgSyncType.NOSYNC)]
        public void ExistMP4EditInfo_Result(bool result, ShowErrorInfo showErrorInfo, MP4ConvertInfo info)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new ExistMP4EditInfo_ResultDelegate(ExistMP4EditInfo_Result).Method;
            // info is a single MP4ConvertInfo, not a list as in most other methods that send this
            // type.
            object[] obj = { result, showErrorInfo, info };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// ExportMP4TabChange_Result
        /// </summary>
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPI(51, MsgSyncType.NOSYNC)]
        public void ExportMP4TabChange_Result(bool result, MultiConvertInfo multiConvertInfo, ShowErrorInfo showErrorInfo)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = new ExportMP4TabChange_ResultDelegate(ExportMP4TabChange_Result).Method;
            // MultiConvertInfo sits in the middle here, the same type that MP4ConvertChange sends
            // alone at number 0.
            object[] obj = { result, multiConvertInfo, showErrorInfo };
            ICVAPIMessage msgdata = CreateMessageData(obj, mi);
            SMsg(msgdata);
        }

        /// <summary>
        /// These delegates exist only so each method can obtain its own MethodInfo; none is invoked
        /// in this class, and they are listed by name rather than by ICVAPI number.
        /// </summary>
        private delegate void AddPublishInfoRequest_ResultDelegate(bool result, ShowErrorInfo showErrorInfo, List<MP4ConvertInfo> resInfo);
        private delegate void ChangeMP4EditInfo_ResultDelegate(bool result, ShowErrorInfo showErrorInfo, bool close);
        private delegate void DeleteHistoryRequest_ResultDelegate(bool result, List<ClipHistoryInfo> clipInfo, ShowErrorInfo showErrorInfo);
        private delegate void ErrorMessageDelegate(ShowErrorInfo resinfo);
        private delegate void ExistMP4EditInfo_ResultDelegate(bool result, ShowErrorInfo showErrorInfo, MP4ConvertInfo info);
        private delegate void ExportMP4ConfirmMessageDelegate();
        private delegate void ExportMP4Download_ProgressEndDelegate();
        private delegate void ExportMP4Download_ProgressStartDelegate(int max);
        private delegate void ExportMP4Download_ProgressStatus_LabelMsgDelegate(string lblMsg);
        private delegate void ExportMP4Download_ProgressStatus_Prg1ValueDelegate(int value);
        private delegate void ExportMP4Download_ProgressStatus_Prg2ValueDelegate(int value);
        private delegate void ExportMP4List_ResultDelegate(bool result, ExportMP4ListResultInfo resInfo, ShowErrorInfo showErrorInfo);
        private delegate void ExportMP4Output_EndHandlerDelegate(bool isCanceled, BesErrorID errorID);
        private delegate void ExportMP4Output_ProgressCancelEnableDelegate(bool enable);
        private delegate void ExportMP4Output_ProgressCaptionChangeDelegate(MP4ProgressType type);
        private delegate void ExportMP4Output_ProgressCompletedDelegate();
        private delegate void ExportMP4Output_ProgressEndDelegate();
        private delegate void ExportMP4Output_ProgressStartDelegate(int prg1Max, int prg2Max, MP4ProgressType type);
        private delegate void ExportMP4Output_ProgressStatusDelegate(ExportDVDWMVOutputProgressInfo prgInfo);
        private delegate void ExportMP4Output_ResultDelegate(bool result, ShowErrorInfo showErrorInfo);
        private delegate void ExportMP4Output_StartHandlerDelegate();
        private delegate void ExportMP4Preview_ResultDelegate(bool result, ExportMP4PreviewResultInfo resInfo, ShowErrorInfo showErrorInfo);
        private delegate void ExportMP4TabChange_ResultDelegate(bool result, MultiConvertInfo multiConvertInfo, ShowErrorInfo showErrorInfo);
        private delegate void GetMP4HistoryRequest_ResultDelegate(bool result, List<MP4HistoryInfo> mp4HistoryInfoList, ShowErrorInfo showErrorInfo);
        private delegate void GetMP4Info_ResultDelegate(List<MP4ConvertInfo> result);
        private delegate void GetPublishRuleInfo_ResultDelegate(bool result, string contentsId, List<PublishRuleInfo> ruleInfo, string ScreenType, ShowErrorInfo showErrorInfo);
        private delegate void GetRequestType_ResultDelegate(bool result, RequestType requestType, ShowErrorInfo showErrorInfo);
        /// <summary>
        /// Matches MP4ConvertChange, the method with ICVAPI number 0; its single MultiConvertInfo
        /// parameter must stay in step with that method.
        /// </summary>
        private delegate void MP4ConvertChangeDelegate(MultiConvertInfo multiConvertInfo);
        private delegate void MP4ConvertRequest_ResultDelegate(bool result, List<MP4ConvertInfo> resInfo, List<ClipHistoryInfo> clipInfo, ShowErrorInfo showErrorInfo);
        private delegate void MP4DeleteRequest_ResultDelegate(bool result, List<MP4ConvertInfo> convinfo, ShowErrorInfo showErrorInfo);
        private delegate void MP4ExportOutput_ConformRequestDelegate(string filepath);
        private delegate void MP4ExportOutput_ProgressLabelMsgDelegate(string lblMsg);
        private delegate void MP4ExportOutput_ProgressStartDelegate(int prg1max, int prg2max);
        private delegate void MP4ExportOutput_ProgressStatus_PrgBar1ValueDelegate(int value);
        private delegate void MP4ExportOutput_ProgressStatus_PrgBar1ValueMinMaxDelegate(int min, int max, int value);
        private delegate void MP4ExportOutput_ProgressStatus_PrgBar2ValueDelegate(int value);
        private delegate void MP4ExportOutput_ProgressStatus_PrgBar2ValueMinMaxDelegate(int min, int max, int value);
        private delegate void MP4ExportOutput_ResultDelegate(bool result, ShowErrorInfo showErrorInfo, bool isCancel);
        private delegate void MP4PreparePlay_ResultDelegate();
        private delegate void MP4StatusMonitorStart_ResultDelegate(List<MP4ConvertInfo> mp4ConvertInfo, List<ClipHistoryInfo> clipInfo, string timezone);
        private delegate void ReIngest_ProgressEndDelegate();
        private delegate void ReIngest_ProgressStartDelegate(int max);
        private delegate void ReIngest_ProgressStatus_PrgBarValueDelegate(int value);
        /// <summary>
        /// The parameter list continues on the next line; all nine types must match ReIngest_Result
        /// in the same order.
        /// </summary>
        private delegate void ReIngest_ResultDelegate(bool result, List<MP4ConvertInfo> resInfo, ShowErrorInfo showErrorInfo, bool isCancel
            , string msg1, string msg2, string msg3, string msg4, string msg5);
        private delegate void RedactPublishChangeDelegate(List<String> contentsIdList, ContentsKind kind, string recver);
        private delegate void RedactPublishList_ResultDelegate(bool result, ExportMP4ListResultInfo resInfo, ShowErrorInfo showErrorInfo);
        /// <summary>
        /// Parameter names need not match the method's, but the types and their order must, or new
        /// RedactPublishPreview_ResultDelegate(RedactPublishPreview_Result) will not compile.
        /// </summary>
        private delegate void RedactPublishPreview_ResultDelegate(bool result, ExportMP4PreviewResultInfo resInfo, MP4PreviewOSDPostion pos, ShowErrorInfo showErrorInfo);
        private delegate void Redact_ConformRequestDelegate(string filepath);
        private delegate void Redact_ProgressEndDelegate();
        private delegate void Redact_ProgressStartDelegate(int max);
        private delegate void Redact_ProgressStatus_PrgValueDelegate(int value);
        /// <summary>
        /// The long requestid must stay long here too; an int would not match Redact_Result and the
        /// delegate creation would fail.
        /// </summary>
        private delegate void Redact_ResultDelegate(bool result, List<MP4ConvertInfo> resInfo, ShowErrorInfo showErrorInfo, bool isCancel, long requestid);
    }
}
