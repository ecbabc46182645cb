/*
 * Forwards every call of the IICVFELiveControllerAPI interface as a message instead of doing the
 * work locally. Each method logs a trace and gets its own MethodInfo through a matching private
 * delegate. It packs its arguments into an object array, builds a message with the inherited
 * CreateMessageData and hands it to SMsg. The response's ApiReturn is converted back to the
 * declared return type by DataContractUtil.toObject. Methods with out parameters first fill each
 * out with a placeholder so it can be packed, then overwrite it from CreateResponseOutParam, whose
 * array holds only the out values, in parameter order. The class declares no fields and keeps no
 * state of its own between calls.
 */
using System;
using System.Reflection;
using System.ServiceModel;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Util;
using ic = Lorvolin.PRIVATRA.ICV;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class ICVFELiveControllerAPIStub : ICVAPISender, IICVFELiveControllerAPI
    {
        /// <summary>
        /// The constructor adds nothing of its own; processId goes straight to the ICVAPISender
        /// constructor, and the methods below depend on whatever that base sets up.
        /// </summary>
        public ICVFELiveControllerAPIStub(string processId)
            : base(processId)
        {
        }
        /// <summary>
        /// This is the one call that returns a plain bool rather than a ResultCode. It takes no
        /// parameters, so the args array sent is empty.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(0, MsgSyncType.SYNCHRONIZE)]
        public bool VpuControl_LiveOpeIF_IsRecording()
        {
            ICVApplication.AppLogger.Trace("");
            // A delegate bound to this very method gives its MethodInfo with no string lookup. The
            // delegate type fixes the exact signature, so a renamed or reshaped method keeps the
            // MethodInfo correct or fails to compile.
            MethodInfo method = new VpuControl_LiveOpeIF_IsRecordingDelegate(VpuControl_LiveOpeIF_IsRecording).Method;
            object[] args = new object[] {  };
            ICVAPIMessage msg = CreateMessageData(args, method);
            // SMsg is called once and only ApiReturn is read. The trailing cast unboxes, so
            // toObject must yield a boxed bool; a null there would throw NullReferenceException
            // instead of giving false.
            return (bool)DataContractUtil.toObject(SMsg(msg).ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 1: a single int videoCh is sent. The ResultCode from the response is the whole
        /// outcome, and nothing on this side changes.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(1, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_AutoZoom(int videoCh)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo method = new VpuControl_LiveOpeIF_AutoZoomDelegate(VpuControl_LiveOpeIF_AutoZoom).Method;
            object[] args = new object[] { videoCh };
            ICVAPIMessage msg = CreateMessageData(args, method);
            // The enum cast unboxes the value from toObject, so this line throws if the converted
            // reply is null instead of producing a default code.
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(SMsg(msg).ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 2: it has the same shape as the auto-zoom call. Only the delegate differs, and
        /// that delegate is what makes the message describe ZoomIn and not another one-int method.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(2, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_ZoomIn(int videoCh)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo method = new VpuControl_LiveOpeIF_ZoomInDelegate(VpuControl_LiveOpeIF_ZoomIn).Method;
            object[] args = new object[] { videoCh };
            ICVAPIMessage msg = CreateMessageData(args, method);
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(SMsg(msg).ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 3: it follows the same pattern with one videoCh argument. The args array must stay
        /// in parameter order because the same MethodInfo describing that order travels with it.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(3, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_ZoomOut(int videoCh)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo method = new VpuControl_LiveOpeIF_ZoomOutDelegate(VpuControl_LiveOpeIF_ZoomOut).Method;
            object[] args = new object[] { videoCh };
            ICVAPIMessage msg = CreateMessageData(args, method);
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(SMsg(msg).ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 4: this is the stop counterpart of the zoom-in and zoom-out calls. It is a
        /// separate message, so the caller decides when to send it.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(4, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_ZoomStop(int videoCh)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo method = new VpuControl_LiveOpeIF_ZoomStopDelegate(VpuControl_LiveOpeIF_ZoomStop).Method;
            object[] args = new object[] { videoCh };
            ICVAPIMessage msg = CreateMessageData(args, method);
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(SMsg(msg).ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 5: a one-argument focus call. Its delegate, NearFocusDelegate, must keep the
        /// single int parameter or the delegate creation inside will not compile.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(5, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_NearFocus(int videoCh)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo method = new VpuControl_LiveOpeIF_NearFocusDelegate(VpuControl_LiveOpeIF_NearFocus).Method;
            object[] args = new object[] { videoCh };
            ICVAPIMessage msg = CreateMessageData(args, method);
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(SMsg(msg).ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 6: it stops the near-focus action as its own message with the same videoCh
        /// argument. The result is only the returned ResultCode.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(6, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_NearFocusStop(int videoCh)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo method = new VpuControl_LiveOpeIF_NearFocusStopDelegate(VpuControl_LiveOpeIF_NearFocusStop).Method;
            object[] args = new object[] { videoCh };
            ICVAPIMessage msg = CreateMessageData(args, method);
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(SMsg(msg).ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 7: the far-focus call mirrors the near-focus one, and its delegate is
        /// FarFocusDelegate.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(7, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_FarFocus(int videoCh)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo method = new VpuControl_LiveOpeIF_FarFocusDelegate(VpuControl_LiveOpeIF_FarFocus).Method;
            object[] args = new object[] { videoCh };
            ICVAPIMessage msg = CreateMessageData(args, method);
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(SMsg(msg).ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 8: the stop for far focus. As with the other stop calls, nothing ties it to the
        /// start call on this side.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(8, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_FarFocusStop(int videoCh)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo method = new VpuControl_LiveOpeIF_FarFocusStopDelegate(VpuControl_LiveOpeIF_FarFocusStop).Method;
            object[] args = new object[] { videoCh };
            ICVAPIMessage msg = CreateMessageData(args, method);
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(SMsg(msg).ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 9: a one-int call; the ResultCode conversion uses method.ReturnType, taken from
        /// the MethodInfo.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(9, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_AutoFocus(int videoCh)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo method = new VpuControl_LiveOpeIF_AutoFocusDelegate(VpuControl_LiveOpeIF_AutoFocus).Method;
            object[] args = new object[] { videoCh };
            ICVAPIMessage msg = CreateMessageData(args, method);
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(SMsg(msg).ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 10: the first method with an out parameter. It shows the round trip the getters
        /// below share: placeholder in, real value out of ApiOutData, result out of ApiReturn.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(10, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_GetBacklight(int videoCh, out bool sw)
        {
            ICVApplication.AppLogger.Trace("");
            // An out parameter must be definitely assigned before its value can be read into args.
            // false is a placeholder that the response value replaces below.
            sw = false;
            MethodInfo method = new VpuControl_LiveOpeIF_GetBacklightDelegate(VpuControl_LiveOpeIF_GetBacklight).Method;
            object[] args = new object[] { videoCh, sw };
            ICVAPIMessage msg = CreateMessageData(args, method);
            // The response is held in a local because both ApiOutData and ApiReturn are read from
            // it, and this keeps a single SMsg call serving both reads.
            ICVAPIResponse response = SMsg(msg);
            // CreateResponseOutParam returns only the out values, in parameter order. Here args is
            // {videoCh, sw}, but sw comes back as retObj[0], not retObj[1].
            object[] retObj = CreateResponseOutParam(response.ApiOutData, method);
            // The out value is set before the ResultCode is converted. If this unboxing cast
            // throws, the caller gets the exception and no result code.
            sw = (bool)retObj[0];
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(response.ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 11: the setter paired with index 10. Here sw is a real input value, not a
        /// placeholder, and no out data is read back.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(11, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_SetBacklight(int videoCh, bool sw)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo method = new VpuControl_LiveOpeIF_SetBacklightDelegate(VpuControl_LiveOpeIF_SetBacklight).Method;
            object[] args = new object[] { videoCh, sw };
            ICVAPIMessage msg = CreateMessageData(args, method);
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(SMsg(msg).ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 12: the same getter pattern as index 10, but the out value is an ic.FESDK.IROption
        /// enum.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(12, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_GetIR(int videoCh, out ic.FESDK.IROption option)
        {
            ICVApplication.AppLogger.Trace("");
            // IROption.Off is only a placeholder so the out parameter can be packed. A successful
            // reply overwrites it at the cast below.
            option = ic.FESDK.IROption.Off;
            MethodInfo method = new VpuControl_LiveOpeIF_GetIRDelegate(VpuControl_LiveOpeIF_GetIR).Method;
            object[] args = new object[] { videoCh, option };
            ICVAPIMessage msg = CreateMessageData(args, method);
            ICVAPIResponse response = SMsg(msg);
            object[] retObj = CreateResponseOutParam(response.ApiOutData, method);
            // retObj[0] is the only out value because option is the method's only out parameter,
            // even though it sits second in args.
            option = (ic.FESDK.IROption)retObj[0];
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(response.ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 13: the setter paired with index 12. Both videoCh and option are sent as inputs,
        /// in that order.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(13, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_SetIR(int videoCh, ic.FESDK.IROption option)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo method = new VpuControl_LiveOpeIF_SetIRDelegate(VpuControl_LiveOpeIF_SetIR).Method;
            object[] args = new object[] { videoCh, option };
            ICVAPIMessage msg = CreateMessageData(args, method);
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(SMsg(msg).ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 14: a per-channel LED getter with one bool out. It follows the placeholder, pack,
        /// read-out pattern.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(14, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_GetCameraLED(int videoCh, out bool sw)
        {
            ICVApplication.AppLogger.Trace("");
            // The placeholder false is overwritten by retObj[0] below. It only reaches the caller
            // if the call throws partway, and even then the out is not observable, since the
            // exception ends the call.
            sw = false;
            MethodInfo method = new VpuControl_LiveOpeIF_GetCameraLEDDelegate(VpuControl_LiveOpeIF_GetCameraLED).Method;
            object[] args = new object[] { videoCh, sw };
            ICVAPIMessage msg = CreateMessageData(args, method);
            ICVAPIResponse response = SMsg(msg);
            object[] retObj = CreateResponseOutParam(response.ApiOutData, method);
            sw = (bool)retObj[0];
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(response.ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 15: the per-channel LED setter, with videoCh and sw sent in that order.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(15, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_SetCameraLED(int videoCh, bool sw)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo method = new VpuControl_LiveOpeIF_SetCameraLEDDelegate(VpuControl_LiveOpeIF_SetCameraLED).Method;
            object[] args = new object[] { videoCh, sw };
            ICVAPIMessage msg = CreateMessageData(args, method);
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(SMsg(msg).ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 16: this getter takes no channel, so args holds just the sw placeholder and
        /// retObj[0] maps straight to it.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(16, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_GetFrontCameraLED(out bool sw)
        {
            // It logs before anything else so the trace is recorded even when building or sending
            // the message fails.
            ICVApplication.AppLogger.Trace("");
            sw = false;
            MethodInfo method = new VpuControl_LiveOpeIF_GetFrontCameraLEDDelegate(VpuControl_LiveOpeIF_GetFrontCameraLED).Method;
            object[] args = new object[] { sw };
            ICVAPIMessage msg = CreateMessageData(args, method);
            ICVAPIResponse response = SMsg(msg);
            object[] retObj = CreateResponseOutParam(response.ApiOutData, method);
            sw = (bool)retObj[0];
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(response.ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 17: a one-bool setter with no channel argument, so args is {sw}.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(17, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_SetFrontCameraLED(bool sw)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo method = new VpuControl_LiveOpeIF_SetFrontCameraLEDDelegate(VpuControl_LiveOpeIF_SetFrontCameraLED).Method;
            object[] args = new object[] { sw };
            ICVAPIMessage msg = CreateMessageData(args, method);
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(SMsg(msg).ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 18: the same single-out shape as index 16. Its delegate, GetBackCameraLEDDelegate,
        /// keeps the out bool signature in step with this method.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(18, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_GetBackCameraLED(out bool sw)
        {
            ICVApplication.AppLogger.Trace("");
            sw = false;
            MethodInfo method = new VpuControl_LiveOpeIF_GetBackCameraLEDDelegate(VpuControl_LiveOpeIF_GetBackCameraLED).Method;
            object[] args = new object[] { sw };
            ICVAPIMessage msg = CreateMessageData(args, method);
            ICVAPIResponse response = SMsg(msg);
            object[] retObj = CreateResponseOutParam(response.ApiOutData, method);
            sw = (bool)retObj[0];
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(response.ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 19: the setter counterpart of index 18, with one bool input.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(19, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_SetBackCameraLED(bool sw)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo method = new VpuControl_LiveOpeIF_SetBackCameraLEDDelegate(VpuControl_LiveOpeIF_SetBackCameraLED).Method;
            object[] args = new object[] { sw };
            ICVAPIMessage msg = CreateMessageData(args, method);
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(SMsg(msg).ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 20: it takes no parameters, so args is empty. The outcome is only the ResultCode.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(20, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_ChangeMode()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo method = new VpuControl_LiveOpeIF_ChangeModeDelegate(VpuControl_LiveOpeIF_ChangeMode).Method;
            object[] args = new object[] {  };
            ICVAPIMessage msg = CreateMessageData(args, method);
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(SMsg(msg).ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 21: 0 is a placeholder for the int out parameter. After the call, mode holds
        /// whatever int retObj[0] carries, and it is not range-checked here.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(21, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_GetModeState(out int mode)
        {
            ICVApplication.AppLogger.Trace("");
            mode = 0;
            MethodInfo method = new VpuControl_LiveOpeIF_GetModeStateDelegate(VpuControl_LiveOpeIF_GetModeState).Method;
            object[] args = new object[] { mode };
            ICVAPIMessage msg = CreateMessageData(args, method);
            ICVAPIResponse response = SMsg(msg);
            object[] retObj = CreateResponseOutParam(response.ApiOutData, method);
            mode = (int)retObj[0];
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(response.ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 22: args is {videoCh, aeShift placeholder 0}, and the reply's single out value
        /// lands in aeShift.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(22, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_GetAutoExposure(int videoCh, out int aeShift)
        {
            ICVApplication.AppLogger.Trace("");
            aeShift = 0;
            MethodInfo method = new VpuControl_LiveOpeIF_GetAutoExposureDelegate(VpuControl_LiveOpeIF_GetAutoExposure).Method;
            object[] args = new object[] { videoCh, aeShift };
            ICVAPIMessage msg = CreateMessageData(args, method);
            ICVAPIResponse response = SMsg(msg);
            object[] retObj = CreateResponseOutParam(response.ApiOutData, method);
            // The unboxing cast needs retObj[0] to be a boxed int. A null or another boxed type
            // would throw InvalidCastException or NullReferenceException.
            aeShift = (int)retObj[0];
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(response.ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 23: the setter for index 22. aeShift is forwarded as given, with no range check on
        /// this side.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(23, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_SetAutoExposure(int videoCh, int aeShift)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo method = new VpuControl_LiveOpeIF_SetAutoExposureDelegate(VpuControl_LiveOpeIF_SetAutoExposure).Method;
            object[] args = new object[] { videoCh, aeShift };
            ICVAPIMessage msg = CreateMessageData(args, method);
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(SMsg(msg).ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 24: the getter is keyed by audioCh rather than videoCh, but the out handling
        /// matches the video getters.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(24, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_GetRecordAudio(int audioCh, out bool sw)
        {
            ICVApplication.AppLogger.Trace("");
            sw = false;
            MethodInfo method = new VpuControl_LiveOpeIF_GetRecordAudioDelegate(VpuControl_LiveOpeIF_GetRecordAudio).Method;
            object[] args = new object[] { audioCh, sw };
            ICVAPIMessage msg = CreateMessageData(args, method);
            ICVAPIResponse response = SMsg(msg);
            object[] retObj = CreateResponseOutParam(response.ApiOutData, method);
            sw = (bool)retObj[0];
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(response.ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 25: the setter for index 24, sending audioCh and sw as inputs.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(25, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_SetRecordAudio(int audioCh, bool sw)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo method = new VpuControl_LiveOpeIF_SetRecordAudioDelegate(VpuControl_LiveOpeIF_SetRecordAudio).Method;
            object[] args = new object[] { audioCh, sw };
            ICVAPIMessage msg = CreateMessageData(args, method);
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(SMsg(msg).ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 26: it shares its parameter shape with index 25. Only the delegate, and so the
        /// MethodInfo, makes the two messages differ.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(26, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_AudioTest(int audioCh, bool sw)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo method = new VpuControl_LiveOpeIF_AudioTestDelegate(VpuControl_LiveOpeIF_AudioTest).Method;
            object[] args = new object[] { audioCh, sw };
            ICVAPIMessage msg = CreateMessageData(args, method);
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(SMsg(msg).ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 27: a single enum input. The enum value is boxed into args as it is.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(27, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_SetAudio2InSelect(ic.FESDK.AudioInputSource audio2Select)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo method = new VpuControl_LiveOpeIF_SetAudio2InSelectDelegate(VpuControl_LiveOpeIF_SetAudio2InSelect).Method;
            object[] args = new object[] { audio2Select };
            ICVAPIMessage msg = CreateMessageData(args, method);
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(SMsg(msg).ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 28: AudioInputSource.Off is a placeholder so audio2Select can be packed, and
        /// retObj[0] replaces it.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(28, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_GetAudio2InSelect(out ic.FESDK.AudioInputSource audio2Select)
        {
            ICVApplication.AppLogger.Trace("");
            audio2Select = ic.FESDK.AudioInputSource.Off;
            MethodInfo method = new VpuControl_LiveOpeIF_GetAudio2InSelectDelegate(VpuControl_LiveOpeIF_GetAudio2InSelect).Method;
            object[] args = new object[] { audio2Select };
            ICVAPIMessage msg = CreateMessageData(args, method);
            ICVAPIResponse response = SMsg(msg);
            object[] retObj = CreateResponseOutParam(response.ApiOutData, method);
            audio2Select = (ic.FESDK.AudioInputSource)retObj[0];
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(response.ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 29: streamId comes first and ae second in args, matching the parameter order that
        /// the MethodInfo describes.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(29, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_SetImageEnhance(int streamId, int ae)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo method = new VpuControl_LiveOpeIF_SetImageEnhanceDelegate(VpuControl_LiveOpeIF_SetImageEnhance).Method;
            object[] args = new object[] { streamId, ae };
            ICVAPIMessage msg = CreateMessageData(args, method);
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(SMsg(msg).ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 30: the getter for index 29. ae starts at 0 as a placeholder and takes the first
        /// out value of the reply.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(30, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_GetImageEnhance(int streamId, out int ae)
        {
            ICVApplication.AppLogger.Trace("");
            ae = 0;
            MethodInfo method = new VpuControl_LiveOpeIF_GetImageEnhanceDelegate(VpuControl_LiveOpeIF_GetImageEnhance).Method;
            object[] args = new object[] { streamId, ae };
            ICVAPIMessage msg = CreateMessageData(args, method);
            ICVAPIResponse response = SMsg(msg);
            object[] retObj = CreateResponseOutParam(response.ApiOutData, method);
            ae = (int)retObj[0];
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(response.ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 31: sends one LPRModeType value. The getter at index 32 reads the same setting
        /// back.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(31, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_SetLPRMode(ic.FESDK.LPRModeType lpr)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo method = new VpuControl_LiveOpeIF_SetLPRModeDelegate(VpuControl_LiveOpeIF_SetLPRMode).Method;
            object[] args = new object[] { lpr };
            ICVAPIMessage msg = CreateMessageData(args, method);
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(SMsg(msg).ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 32: LPRModeType.Patrol here is only the placeholder required before packing. It
        /// carries no meaning once retObj[0] overwrites it.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(32, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_GetLPRMode(out ic.FESDK.LPRModeType lpr)
        {
            ICVApplication.AppLogger.Trace("");
            lpr = ic.FESDK.LPRModeType.Patrol;
            MethodInfo method = new VpuControl_LiveOpeIF_GetLPRModeDelegate(VpuControl_LiveOpeIF_GetLPRMode).Method;
            object[] args = new object[] { lpr };
            ICVAPIMessage msg = CreateMessageData(args, method);
            ICVAPIResponse response = SMsg(msg);
            object[] retObj = CreateResponseOutParam(response.ApiOutData, method);
            lpr = (ic.FESDK.LPRModeType)retObj[0];
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(response.ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 33: both arguments are enum inputs. lpr selects which mode the shutter value is
        /// sent for, and the order in args must stay lpr then speed.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(33, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_SetCameraSutterSpeed(ic.FESDK.LPRModeType lpr, ic.FESDK.ShutterSpeedValue speed)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo method = new VpuControl_LiveOpeIF_SetCameraSutterSpeedDelegate(VpuControl_LiveOpeIF_SetCameraSutterSpeed).Method;
            object[] args = new object[] { lpr, speed };
            ICVAPIMessage msg = CreateMessageData(args, method);
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(SMsg(msg).ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 34: lpr is a real input and speed is the out. With args {lpr, speed}, the reply's
        /// retObj[0] is speed.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(34, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_GetCameraSutterSpeed(ic.FESDK.LPRModeType lpr, out ic.FESDK.ShutterSpeedValue speed)
        {
            ICVApplication.AppLogger.Trace("");
            // ShutterSpeedValue.Auto is only a placeholder for packing. It does not mean Auto is
            // assumed when the call fails, because a failure throws before the caller could read
            // it.
            speed = ic.FESDK.ShutterSpeedValue.Auto;
            MethodInfo method = new VpuControl_LiveOpeIF_GetCameraSutterSpeedDelegate(VpuControl_LiveOpeIF_GetCameraSutterSpeed).Method;
            object[] args = new object[] { lpr, speed };
            ICVAPIMessage msg = CreateMessageData(args, method);
            ICVAPIResponse response = SMsg(msg);
            object[] retObj = CreateResponseOutParam(response.ApiOutData, method);
            speed = (ic.FESDK.ShutterSpeedValue)retObj[0];
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(response.ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 35: lpr and an int zoom are sent as inputs.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(35, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_SetCameraZoomTarget(ic.FESDK.LPRModeType lpr, int zoom)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo method = new VpuControl_LiveOpeIF_SetCameraZoomTargetDelegate(VpuControl_LiveOpeIF_SetCameraZoomTarget).Method;
            object[] args = new object[] { lpr, zoom };
            ICVAPIMessage msg = CreateMessageData(args, method);
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(SMsg(msg).ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 36: the same lpr-in, int-out pattern as index 34, with zoom starting at 0.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(36, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_GetCameraZoomTarget(ic.FESDK.LPRModeType lpr, out int zoom)
        {
            ICVApplication.AppLogger.Trace("");
            zoom = 0;
            MethodInfo method = new VpuControl_LiveOpeIF_GetCameraZoomTargetDelegate(VpuControl_LiveOpeIF_GetCameraZoomTarget).Method;
            object[] args = new object[] { lpr, zoom };
            ICVAPIMessage msg = CreateMessageData(args, method);
            ICVAPIResponse response = SMsg(msg);
            object[] retObj = CreateResponseOutParam(response.ApiOutData, method);
            zoom = (int)retObj[0];
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(response.ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 37: the whole int array travels as one element of args, not spread across it. A
        /// null array is sent as a null element, with no check here.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(37, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_StartRecord(int[] streamId)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo method = new VpuControl_LiveOpeIF_StartRecordDelegate(VpuControl_LiveOpeIF_StartRecord).Method;
            object[] args = new object[] { streamId };
            ICVAPIMessage msg = CreateMessageData(args, method);
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(SMsg(msg).ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 38: args is {streamId array, postRec}, two entries, whatever the array length.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(38, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_StopRecord(int[] streamId, bool postRec)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo method = new VpuControl_LiveOpeIF_StopRecordDelegate(VpuControl_LiveOpeIF_StopRecord).Method;
            object[] args = new object[] { streamId, postRec };
            ICVAPIMessage msg = CreateMessageData(args, method);
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(SMsg(msg).ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 39: two ints in parameter order, streamId then videoCh. Swapping them in args
        /// would not be caught by the compiler.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(39, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_SetPresetSelection(int streamId, int videoCh)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo method = new VpuControl_LiveOpeIF_SetPresetSelectionDelegate(VpuControl_LiveOpeIF_SetPresetSelection).Method;
            object[] args = new object[] { streamId, videoCh };
            ICVAPIMessage msg = CreateMessageData(args, method);
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(SMsg(msg).ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 40: two strings are sent as given. Null strings become null entries in args.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(40, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_AddCaseFileNumber(string number, string caseFileNumberID)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo method = new VpuControl_LiveOpeIF_AddCaseFileNumberDelegate(VpuControl_LiveOpeIF_AddCaseFileNumber).Method;
            object[] args = new object[] { number, caseFileNumberID };
            ICVAPIMessage msg = CreateMessageData(args, method);
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(SMsg(msg).ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 41: the Bookmark object is placed in args by reference, and its packing into the
        /// message is left to CreateMessageData.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(41, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_SetBookmark(FEBase.Bookmark mark)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo method = new VpuControl_LiveOpeIF_SetBookmarkDelegate(VpuControl_LiveOpeIF_SetBookmark).Method;
            object[] args = new object[] { mark };
            ICVAPIMessage msg = CreateMessageData(args, method);
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(SMsg(msg).ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 42: a Snapshot object is sent the same way as the bookmark at index 41.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(42, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_SetSnapshot(FEBase.Snapshot snapshot)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo method = new VpuControl_LiveOpeIF_SetSnapshotDelegate(VpuControl_LiveOpeIF_SetSnapshot).Method;
            object[] args = new object[] { snapshot };
            ICVAPIMessage msg = CreateMessageData(args, method);
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(SMsg(msg).ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 43: the widest input-only call, with six arguments. args must list them in exactly
        /// the declared order because the delegate's MethodInfo gives that order.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(43, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_SetClassify(FEBase.Classify classify, string caseFileNumber, bool force, string url, string wCamLink, string caseFileNumberID)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo method = new VpuControl_LiveOpeIF_SetClassifyDelegate(VpuControl_LiveOpeIF_SetClassify).Method;
            object[] args = new object[] { classify, caseFileNumber, force, url, wCamLink, caseFileNumberID };
            ICVAPIMessage msg = CreateMessageData(args, method);
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(SMsg(msg).ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 44: the first method with two outs. args has four entries {streamId, folderPath,
        /// dt, frame}, while retObj has two, dt at 0 and frame at 1.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(44, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_SnapShotFile(int streamId, string folderPath, out string dt, out int frame)
        {
            ICVApplication.AppLogger.Trace("");
            // new DateTime() is DateTime.MinValue rendered in the current culture. It only fills
            // the out slot so dt can be packed.
            dt = new DateTime().ToString();
            frame = 0;
            MethodInfo method = new VpuControl_LiveOpeIF_SnapShotFileDelegate(VpuControl_LiveOpeIF_SnapShotFile).Method;
            object[] args = new object[] { streamId, folderPath, dt, frame };
            ICVAPIMessage msg = CreateMessageData(args, method);
            ICVAPIResponse response = SMsg(msg);
            object[] retObj = CreateResponseOutParam(response.ApiOutData, method);
            // Out values come back in declaration order, so retObj[0] is dt and retObj[1] is
            // frame. Reordering the out parameters would need both indexes changed.
            dt = (string)retObj[0];
            frame = (int)retObj[1];
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(response.ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 45: there is no streamId input. args has five entries, and retObj has four: dt,
        /// mainCh, subCh, frame.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(45, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_SnapShotFileVer25(string folderPath, out string dt, out int mainCh, out int subCh, out int frame)
        {
            ICVApplication.AppLogger.Trace("");
            // Every out gets a placeholder before packing because C# forbids reading an out
            // parameter before it is assigned.
            dt = new DateTime().ToString();
            mainCh = 0;
            subCh = 0;
            frame = 0;
            MethodInfo method = new VpuControl_LiveOpeIF_SnapShotFileVer25Delegate(VpuControl_LiveOpeIF_SnapShotFileVer25).Method;
            object[] args = new object[] { folderPath, dt, mainCh, subCh, frame };
            ICVAPIMessage msg = CreateMessageData(args, method);
            ICVAPIResponse response = SMsg(msg);
            object[] retObj = CreateResponseOutParam(response.ApiOutData, method);
            // With folderPath being the only input, mainCh is retObj[1] and frame is retObj[3],
            // one less than their positions in args.
            dt = (string)retObj[0];
            mainCh = (int)retObj[1];
            subCh = (int)retObj[2];
            frame = (int)retObj[3];
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(response.ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 46: one int channelNumber is sent, and only the ResultCode comes back.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(46, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_ChangeLiveCameraToSimple(int channelNumber)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo method = new VpuControl_LiveOpeIF_ChangeLiveCameraToSimpleDelegate(VpuControl_LiveOpeIF_ChangeLiveCameraToSimple).Method;
            object[] args = new object[] { channelNumber };
            ICVAPIMessage msg = CreateMessageData(args, method);
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(SMsg(msg).ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 47: the same shape as index 46. The two are told apart only by their delegate and
        /// MethodInfo.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(47, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_ChangeLiveCameraToSingle(int channelNumber)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo method = new VpuControl_LiveOpeIF_ChangeLiveCameraToSingleDelegate(VpuControl_LiveOpeIF_ChangeLiveCameraToSingle).Method;
            object[] args = new object[] { channelNumber };
            ICVAPIMessage msg = CreateMessageData(args, method);
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(SMsg(msg).ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 48: it takes a single bool, not a channel number, and that bool is forwarded
        /// unchanged.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(48, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_ChangeLiveCameraToStandard(bool recordingStoppedInSimpleMode)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo method = new VpuControl_LiveOpeIF_ChangeLiveCameraToStandardDelegate(VpuControl_LiveOpeIF_ChangeLiveCameraToStandard).Method;
            object[] args = new object[] { recordingStoppedInSimpleMode };
            ICVAPIMessage msg = CreateMessageData(args, method);
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(SMsg(msg).ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 49: the enum window type comes first, then the channel number, both as inputs.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(49, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_ChangeLiveOneCamera(ic.FESDK.VideoWindowType type, int channelNumber)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo method = new VpuControl_LiveOpeIF_ChangeLiveOneCameraDelegate(VpuControl_LiveOpeIF_ChangeLiveOneCamera).Method;
            object[] args = new object[] { type, channelNumber };
            ICVAPIMessage msg = CreateMessageData(args, method);
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(SMsg(msg).ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 50: the main channel is sent first and the sub channel second.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(50, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_ChangeLiveTwoCameras(int mainChannelNumber, int subChannelNumber)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo method = new VpuControl_LiveOpeIF_ChangeLiveTwoCamerasDelegate(VpuControl_LiveOpeIF_ChangeLiveTwoCameras).Method;
            object[] args = new object[] { mainChannelNumber, subChannelNumber };
            ICVAPIMessage msg = CreateMessageData(args, method);
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(SMsg(msg).ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 51: the only method that catches an exception. The out array falls back to five
        /// OFF entries when building the out values throws ArgumentNullException.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(51, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_GetPhysicalConnectedCamera(out ic.FESDK.ConnectingStatus[] cameraStatus)
        {
            ICVApplication.AppLogger.Trace("");
            // A five-entry array is allocated first so the catch block has slots to fill. On
            // success it is replaced by whatever array the reply carries, and that array's length
            // is not checked.
            cameraStatus = new ic.FESDK.ConnectingStatus[5];
            MethodInfo method = new VpuControl_LiveOpeIF_GetPhysicalConnectedCameraDelegate(VpuControl_LiveOpeIF_GetPhysicalConnectedCamera).Method;
            object[] args = new object[] { cameraStatus };
            ICVAPIMessage msg = CreateMessageData(args, method);
            ICVAPIResponse response = SMsg(msg);
            try
            {
                // Only ArgumentNullException is caught. A null retObj would raise
                // NullReferenceException at the indexing and pass to the caller.
                object[] retObj = CreateResponseOutParam(response.ApiOutData, method);
                cameraStatus = (ic.FESDK.ConnectingStatus[])retObj[0];
            }
            catch (ArgumentNullException)
            {
                // The catch path does not rethrow, so the caller gets all five cameras as OFF
                // alongside the ResultCode, not an exception.
                cameraStatus[0] = ic.FESDK.ConnectingStatus.OFF;
                cameraStatus[1] = ic.FESDK.ConnectingStatus.OFF;
                cameraStatus[2] = ic.FESDK.ConnectingStatus.OFF;
                cameraStatus[3] = ic.FESDK.ConnectingStatus.OFF;
                cameraStatus[4] = ic.FESDK.ConnectingStatus.OFF;
            }
            // This line runs after both the success and the fallback path, so the ResultCode still
            // comes from ApiReturn even when the camera states were defaulted.
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(response.ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 52: an array out parameter handled without a fallback. Exceptions from
        /// CreateResponseOutParam or the cast reach the caller.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(52, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_GetCameraRecordingStatus(out ic.FESDK.SwitchValue[] recordingStatus)
        {
            ICVApplication.AppLogger.Trace("");
            // The five-entry array is only a placeholder for packing. retObj[0] replaces it
            // outright, so the returned array can have any length or be null.
            recordingStatus = new ic.FESDK.SwitchValue[5];
            MethodInfo method = new VpuControl_LiveOpeIF_GetCameraRecordingStatusDelegate(VpuControl_LiveOpeIF_GetCameraRecordingStatus).Method;
            object[] args = new object[] { recordingStatus };
            ICVAPIMessage msg = CreateMessageData(args, method);
            ICVAPIResponse response = SMsg(msg);
            object[] retObj = CreateResponseOutParam(response.ApiOutData, method);
            recordingStatus = (ic.FESDK.SwitchValue[])retObj[0];
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(response.ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// Index 53: the only void method. SMsg is still called so the message goes out, but no
        /// return value is converted.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(53, MsgSyncType.SYNCHRONIZE)]
        public void VpuControl_LiveOpeIF_RestartCameraChannelStates()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo method = new VpuControl_LiveOpeIF_RestartCameraChannelStatesDelegate(VpuControl_LiveOpeIF_RestartCameraChannelStates).Method;
            object[] args = new object[] {  };
            ICVAPIMessage msg = CreateMessageData(args, method);
            // The response is discarded. With a void return type there is no ApiReturn to convert
            // and no out data to read.
            SMsg(msg);
        }
        /// <summary>
        /// Index 54: three inputs in declared order: view type, movement and the flag as named.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(54, MsgSyncType.SYNCHRONIZE)]
        public ic.FESDK.ResultCode VpuControl_LiveOpeIF_ChangeViewAreaType(ic.FESDK.ViewAreaType viewMode, int movement, bool executionFrag)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo method = new VpuControl_LiveOpeIF_ChangeViewAreaTypeDelegate(VpuControl_LiveOpeIF_ChangeViewAreaType).Method;
            object[] args = new object[] { viewMode, movement, executionFrag };
            ICVAPIMessage msg = CreateMessageData(args, method);
            return (ic.FESDK.ResultCode)DataContractUtil.toObject(SMsg(msg).ApiReturn, method.ReturnType);
        }
        /// <summary>
        /// One private delegate type per forwarding method, 55 in all, each used once to obtain
        /// that method's MethodInfo. Each signature must match its method exactly, including out
        /// modifiers and return type, or that method's delegate creation will not compile.
        /// </summary>
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_AddCaseFileNumberDelegate(string number, string caseFileNumberID);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_AudioTestDelegate(int audioCh, bool sw);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_AutoFocusDelegate(int videoCh);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_AutoZoomDelegate(int videoCh);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_ChangeLiveCameraToSimpleDelegate(int channelNumber);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_ChangeLiveCameraToSingleDelegate(int channelNumber);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_ChangeLiveCameraToStandardDelegate(bool recordingStoppedInSimpleMode);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_ChangeLiveOneCameraDelegate(ic.FESDK.VideoWindowType type, int channelNumber);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_ChangeLiveTwoCamerasDelegate(int mainChannelNumber, int subChannelNumber);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_ChangeModeDelegate();
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_ChangeViewAreaTypeDelegate(ic.FESDK.ViewAreaType viewMode, int movement, bool executionFrag);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_FarFocusDelegate(int videoCh);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_FarFocusStopDelegate(int videoCh);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_GetAudio2InSelectDelegate(out ic.FESDK.AudioInputSource audio2Select);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_GetAutoExposureDelegate(int videoCh, out int aeShift);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_GetBackCameraLEDDelegate(out bool sw);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_GetBacklightDelegate(int videoCh, out bool sw);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_GetCameraLEDDelegate(int videoCh, out bool sw);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_GetCameraRecordingStatusDelegate(out ic.FESDK.SwitchValue[] recordingStatus);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_GetCameraSutterSpeedDelegate(ic.FESDK.LPRModeType lpr, out ic.FESDK.ShutterSpeedValue speed);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_GetCameraZoomTargetDelegate(ic.FESDK.LPRModeType lpr, out int zoom);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_GetFrontCameraLEDDelegate(out bool sw);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_GetIRDelegate(int videoCh, out ic.FESDK.IROption option);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_GetImageEnhanceDelegate(int streamId, out int ae);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_GetLPRModeDelegate(out ic.FESDK.LPRModeType lpr);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_GetModeStateDelegate(out int mode);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_GetPhysicalConnectedCameraDelegate(out ic.FESDK.ConnectingStatus[] cameraStatus);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_GetRecordAudioDelegate(int audioCh, out bool sw);
        /// <summary>
        /// It returns bool to match the recording query, unlike the other delegates, which return
        /// ResultCode or void.
        /// </summary>
        private delegate bool VpuControl_LiveOpeIF_IsRecordingDelegate();
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_NearFocusDelegate(int videoCh);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_NearFocusStopDelegate(int videoCh);
        /// <summary>
        /// This void delegate matches the restart method, the only forwarding method without a
        /// return value.
        /// </summary>
        private delegate void VpuControl_LiveOpeIF_RestartCameraChannelStatesDelegate();
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_SetAudio2InSelectDelegate(ic.FESDK.AudioInputSource audio2Select);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_SetAutoExposureDelegate(int videoCh, int aeShift);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_SetBackCameraLEDDelegate(bool sw);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_SetBacklightDelegate(int videoCh, bool sw);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_SetBookmarkDelegate(FEBase.Bookmark mark);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_SetCameraLEDDelegate(int videoCh, bool sw);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_SetCameraSutterSpeedDelegate(ic.FESDK.LPRModeType lpr, ic.FESDK.ShutterSpeedValue speed);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_SetCameraZoomTargetDelegate(ic.FESDK.LPRModeType lpr, int zoom);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_SetClassifyDelegate(FEBase.Classify classify, string caseFileNumber, bool force, string url, string wCamLink, string caseFileNumberID);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_SetFrontCameraLEDDelegate(bool sw);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_SetIRDelegate(int videoCh, ic.FESDK.IROption option);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_SetImageEnhanceDelegate(int streamId, int ae);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_SetLPRModeDelegate(ic.FESDK.LPRModeType lpr);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_SetPresetSelectionDelegate(int streamId, int videoCh);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_SetRecordAudioDelegate(int audioCh, bool sw);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_SetSnapshotDelegate(FEBase.Snapshot snapshot);
        /// <summary>
        /// The out modifiers here must stay in step with the method. The out order they fix is what
        /// the retObj indexes in that method rely on.
        /// </summary>
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_SnapShotFileDelegate(int streamId, string folderPath, out string dt, out int frame);
        /// <summary>
        /// Its four outs define retObj's layout for the Ver25 snapshot call: dt, mainCh, subCh,
        /// frame.
        /// </summary>
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_SnapShotFileVer25Delegate(string folderPath, out string dt, out int mainCh, out int subCh, out int frame);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_StartRecordDelegate(int[] streamId);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_StopRecordDelegate(int[] streamId, bool postRec);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_ZoomInDelegate(int videoCh);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_ZoomOutDelegate(int videoCh);
        private delegate ic.FESDK.ResultCode VpuControl_LiveOpeIF_ZoomStopDelegate(int videoCh);
    }
}
