/*
 * Sends each call on IICVBECWMVControllerAPI as a message instead of running it locally. Every
 * method logs a trace entry and gets its own MethodInfo through a private delegate with the same
 * signature. It then boxes its arguments into an object array in signature order, builds a message
 * with CreateMessageData and passes it to SMsg. Each method carries an ICVAPIAttribute with its
 * own id from 0 to 14 and a sync type, and that attribute is on the MethodInfo sent with the
 * message. Only GetWindowHandle reads anything back, mapping the response's ApiOutData onto its
 * out parameters through CreateResponseOutParam.
 */
namespace Lorvolin.PRIVATRA.ICV.SDK
{
    using System.Collections.Generic;
    using System.Reflection;
    using Lorvolin.PRIVATRA.ICV.APFW.Core;
    using Lorvolin.PRIVATRA.ICV.BEC;
    using Lorvolin.PRIVATRA.ICV.BES.Base;
    /// <summary>
    /// Every member here is ASYNC except GetWindowHandle, HideWindow, ShowWindow and MoveWindow
    /// (ids 10 to 13), which are SYNC.
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    public class ICVBECWMVControllerAPIStub : ICVAPISender, IICVBECWMVControllerAPI {
        /// <summary>
        /// The process id goes straight to the ICVAPISender base, and this class declares no fields
        /// of its own, so nothing is kept here between calls.
        /// </summary>
        public ICVBECWMVControllerAPIStub (string processId) : base (processId) {
        }
        /// <summary>
        /// Ids 0 to 14 are each used once in this class, so a new method should take an id not yet
        /// used here.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(0, MsgSyncType.ASYNC)]
        public void ExportWMVList(MultiConvertInfo multiConvertInfo) {
            // Every method opens with the same empty trace entry before building its message.
            ICVApplication.AppLogger.Trace("");
            // The delegate exists only to yield this method's MethodInfo and is never invoked, so
            // there is no recursion. It must keep the same signature as the method, or the method
            // group conversion fails to compile.
            MethodInfo methodInfo = new ExportWMVListDelegate (this.ExportWMVList).Method;
            // The single argument sits at index 0, matching its position in the signature.
            object[] parameters = new object[] { multiConvertInfo };

            ICVAPIMessage message = this.CreateMessageData (parameters, methodInfo);
            // As an ASYNC call, whatever SMsg returns is dropped.
            this.SMsg (message);
        }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(1, MsgSyncType.ASYNC)]
        public void ExportWMVPreview(PreviewAreaInfo prevAreaInfo) {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new ExportWMVPreviewDelegate (this.ExportWMVPreview).Method;
            object[] parameters = new object[] { prevAreaInfo };

            ICVAPIMessage message = this.CreateMessageData (parameters, methodInfo);
            this.SMsg (message);
        }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(2, MsgSyncType.ASYNC)]
        public void ExportWMVPreview_Before(bool isStabilize) {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new ExportWMVPreview_BeforeDelegate (this.ExportWMVPreview_Before).Method;
            // The stabilize flag goes with each step and is not stored here, so every preview call
            // must carry the current setting.
            object[] parameters = new object[] { isStabilize };
            ICVAPIMessage message = this.CreateMessageData (parameters, methodInfo);
            this.SMsg (message);
        }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(3, MsgSyncType.ASYNC)]
        public void ExportWMVPreview_Next(bool isStabilize) {
            ICVApplication.AppLogger.Trace("");
            // This has the same shape as ExportWMVPreview_Before, but its own delegate gives a
            // different MethodInfo and so carries id 3 instead of 2.
            MethodInfo methodInfo = new ExportWMVPreview_NextDelegate (this.ExportWMVPreview_Next).Method;
            object[] parameters = new object[] { isStabilize };
            ICVAPIMessage message = this.CreateMessageData (parameters, methodInfo);
            this.SMsg (message);
        }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(4, MsgSyncType.ASYNC)]
        public void ExportWMVPreview_Setting(PreviewVideoCH selRadioVCH, OSDPosition pos, List<OSDDataInfo> osddatalist, bool isStabilize) {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new ExportWMVPreview_SettingDelegate (this.ExportWMVPreview_Setting).Method;
            // Parameter order must follow the method signature, since the receiver matches values
            // by position.
            object[] parameters = new object[] { selRadioVCH, pos, osddatalist, isStabilize  };
            ICVAPIMessage message = this.CreateMessageData (parameters, methodInfo);
            this.SMsg (message);
        }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(5, MsgSyncType.ASYNC)]
        public void ExportWMVOutput(string txtDirectory, ExportDVDWMVSettingInfo uiSetInfo) {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new ExportWMVOutputDelegate (this.ExportWMVOutput).Method;
            // txtDirectory goes at index 0 and uiSetInfo at index 1. Swapping them would still
            // compile because the array is object[], so the order has to be checked by eye.
            object[] parameters = new object[] { txtDirectory, uiSetInfo };
            ICVAPIMessage message = this.CreateMessageData (parameters, methodInfo);
            this.SMsg (message);
        }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(6, MsgSyncType.ASYNC)]

        public void ExportWMVViewClose() {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new ExportWMVViewCloseDelegate (this.ExportWMVViewClose).Method;
            // No-argument calls send an empty array rather than null, so the array length, zero,
            // matches the parameter count.
            object[] parameters = new object[0];
            ICVAPIMessage message = this.CreateMessageData (parameters, methodInfo);
            this.SMsg (message);
        }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(7, MsgSyncType.ASYNC)]
        public void ExportWMVProgressCancel() {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new ExportWMVProgressCancelDelegate (this.ExportWMVProgressCancel).Method;
            object[] parameters = new object[0];
            ICVAPIMessage message = this.CreateMessageData (parameters, methodInfo);
            this.SMsg (message);
        }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(8, MsgSyncType.ASYNC)]
        public void ExportWMVConfirmMessageResult(ICVMsgBoxResult result) {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new ExportWMVConfirmMessageResultDelegate (this.ExportWMVConfirmMessageResult).Method;
            // The ICVMsgBoxResult value is boxed into the array as it is, with no conversion.
            object[] parameters = new object[] { result };
            ICVAPIMessage message = this.CreateMessageData (parameters, methodInfo);
            this.SMsg (message);
        }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(9, MsgSyncType.ASYNC)]
        public void ExportWMVOutput_StartHandlerResponse() {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new ExportWMVOutput_StartHandlerResponseDelegate (this.ExportWMVOutput_StartHandlerResponse).Method;
            object[] parameters = new object[0];
            ICVAPIMessage message = this.CreateMessageData (parameters, methodInfo);
            this.SMsg (message);
        }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(10, MsgSyncType.SYNC)]
        public void GetWindowHandle(out int mainHandle, out int subHandle) {
            ICVApplication.AppLogger.Trace("");
            // C# requires out parameters to be assigned before they are read, so they start at
            // zero to fill the request array; the receiver never sees real handles in them.
            mainHandle = 0;
            subHandle = 0;
            // GetWindowHandleDelegate also declares both parameters as out, which is what lets
            // this method group convert to it.
            MethodInfo methodInfo = new GetWindowHandleDelegate (this.GetWindowHandle).Method;
            object[] parameters = new object[] { mainHandle, subHandle };

            ICVAPIMessage message = this.CreateMessageData (parameters, methodInfo);
            // As a SYNC call, SMsg here returns a response, and the out values are read from its
            // ApiOutData.
            ICVAPIResponse response = this.SMsg (message);
            // CreateResponseOutParam maps the returned data back onto this method's parameters;
            // index 0 is mainHandle and 1 is subHandle, in signature order.
            object[] outValues = base.CreateResponseOutParam (response.ApiOutData, methodInfo);
            // The cast unboxes the value and throws if it is not an int.
            mainHandle = (int) outValues[0];
            subHandle = (int) outValues[1];
        }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(11, MsgSyncType.SYNC)]
        public void HideWindow(int handleId) {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new HideWindowDelegate (this.HideWindow).Method;
            // handleId is boxed as an int. The response from SMsg is ignored because HideWindow
            // has no out parameters to fill, even though the call is SYNC.
            object[] parameters = new object[] { handleId  };
            ICVAPIMessage message = this.CreateMessageData (parameters, methodInfo);
            this.SMsg (message);
        }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(12, MsgSyncType.SYNC)]
        public void ShowWindow(int handleId) {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new ShowWindowDelegate (this.ShowWindow).Method;
            // This is the same as HideWindow except for the delegate, so the MethodInfo carries id
            // 12.
            object[] parameters = new object[] { handleId };
            ICVAPIMessage message = this.CreateMessageData (parameters, methodInfo);
            this.SMsg (message);
        }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(13, MsgSyncType.SYNC)]
        public void MoveWindow(int handleId, int x, int y, int width, int height) {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new MoveWindowDelegate (this.MoveWindow).Method;
            // Five ints are boxed in signature order. For example, MoveWindow(h, 10, 20, 640, 480)
            // sends { h, 10, 20, 640, 480 }, with x at index 1 and height at index 4.
            object[] parameters = new object[] { handleId, x, y, width, height };

            ICVAPIMessage message = this.CreateMessageData (parameters, methodInfo);
            // The SYNC response is dropped here, as in HideWindow and ShowWindow, since there is
            // nothing to copy back.
            this.SMsg (message);
        }
        /// <summary>
        /// Id 14 comes after the SYNC block but is ASYNC again, because the sync type is set on
        /// each method and not by id range.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(14, MsgSyncType.ASYNC)]

        public void ExportWMVTabChange(ExportDVDWMVSettingInfo uiSetInfo, ConvKind kind) {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new ExportWMVTabChangeDelegate (this.ExportWMVTabChange).Method;
            // uiSetInfo is at index 0 and kind at index 1, the same order as the
            // ExportWMVTabChangeDelegate signature below.
            object[] parameters = new object[] { uiSetInfo, kind };
            ICVAPIMessage message = this.CreateMessageData (parameters, methodInfo);
            this.SMsg (message);
        }
        /// <summary>
        /// Each private delegate mirrors one public method's signature and is used only for its
        /// Method property. This gives a typed way to get the MethodInfo without looking the method
        /// up by its name string.
        /// </summary>
        private delegate void ExportWMVConfirmMessageResultDelegate(ICVMsgBoxResult result);
        private delegate void ExportWMVListDelegate(MultiConvertInfo multiConvertInfo);
        private delegate void ExportWMVOutputDelegate(string txtDirectory, ExportDVDWMVSettingInfo uiSetInfo);
        private delegate void ExportWMVOutput_StartHandlerResponseDelegate();
        private delegate void ExportWMVPreviewDelegate(PreviewAreaInfo prevAreaInfo);
        private delegate void ExportWMVPreview_BeforeDelegate(bool isStabilize);
        private delegate void ExportWMVPreview_NextDelegate(bool isStabilize);
        private delegate void ExportWMVPreview_SettingDelegate(PreviewVideoCH selRadioVCH, OSDPosition pos, List<OSDDataInfo> osddatalist, bool isStabilize);
        private delegate void ExportWMVProgressCancelDelegate();
        private delegate void ExportWMVTabChangeDelegate(ExportDVDWMVSettingInfo uiSetInfo, ConvKind kind);
        private delegate void ExportWMVViewCloseDelegate();
        /// <summary>
        /// The out modifiers are needed here so that Method reports the out parameters that
        /// CreateResponseOutParam fills.
        /// </summary>
        private delegate void GetWindowHandleDelegate(out int mainHandle, out int subHandle);
        /// <summary>
        /// HideWindowDelegate and ShowWindowDelegate have the same signature but stay separate
        /// types, each bound only to its own method.
        /// </summary>
        private delegate void HideWindowDelegate(int handleId);
        private delegate void MoveWindowDelegate(int handleId, int x, int y, int width, int height);
        private delegate void ShowWindowDelegate(int handleId);
    }
}
