/*
 * Each public method forwards its own call across the API channel instead of doing the work
 * locally. It logs a trace line, gets its own MethodInfo by wrapping itself in a matching
 * delegate, and packs its arguments into an object array in parameter order. It then builds a
 * message with CreateMessageData and sends it through SMsg. Methods with a return value convert
 * the response's ApiReturn to the declared return type through DataContractUtil.toObject and cast
 * it, while methods with out parameters rebuild them by position from ApiOutData with
 * CreateResponseOutParam. The methods keep no state of their own, and each carries an
 * ICVAPIAttribute with a distinct number, running consecutively from 277 to 307, and a
 * MsgSyncType.
 */
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Log;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.APFW.Util;
using static Lorvolin.PRIVATRA.ICV.FESDK.ConfigApplication;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    public partial class ICVFEBaseControllerAPIStub : ICVAPISender, IICVFEBaseControllerAPI
    {
 		 #region StealthApplication_SetBWCLoginOfficerInfo
        /// <summary>
        /// Marked Async and returning nothing, so the ICVAPIResponse that SMsg returns is simply
        /// dropped and the caller gets no outcome back.
        /// </summary>
        [ICVAPIAttribute(277, MsgSyncType.Async)]
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        public void StealthApplication_SetBWCLoginOfficerInfo(string username, string password) 
        {
            // Every stub in this file opens with this same trace call, which passes an empty
            // string.
            ICVApplication.AppLogger.Trace("");
            
            // Wrapping the method in its own delegate type yields its MethodInfo without a lookup
            // by name string, so CreateMessageData sees exactly the signature compiled here; the
            // delegate type must match this signature or the line does not compile.
            System.Reflection.MethodInfo m = (new StealthApplication_SetBWCLoginOfficerInfoDelegate(StealthApplication_SetBWCLoginOfficerInfo)).Method;
            // Arguments are listed in declared parameter order, username then password, so that
            // they line up position by position with m's parameters.
            object[] args = { username, password };
            
            ICVAPIMessage message = CreateMessageData(args, m);
            SMsg(message);
        }
        #endregion
 

 		 #region StealthApplication_BWCRestart
        /// <summary>
        /// Marked Sync, unlike the stub above, although the body follows the same send-and-ignore
        /// pattern.
        /// </summary>
        [ICVAPIAttribute(278, MsgSyncType.Sync)]
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        public void StealthApplication_BWCRestart() 
        {
            ICVApplication.AppLogger.Trace("");
            
            System.Reflection.MethodInfo m = (new StealthApplication_BWCRestartDelegate(StealthApplication_BWCRestart)).Method;
            // The array is empty because the method takes no parameters, so its length still
            // matches m's parameter count of zero.
            object[] args = { };
            
            ICVAPIMessage message = CreateMessageData(args, m);
            SMsg(message);
        }
        #endregion
 

 		 #region GetWindowHandle
        /// <summary>
        /// This is the only stub in the file with two out parameters, and both are filled from one
        /// response.
        /// </summary>
        [ICVAPIAttribute(279, MsgSyncType.Async)]
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        public void GetWindowHandle(out int mainHandle, out int subHandle) 
        {
            ICVApplication.AppLogger.Trace("");
            
            // ref arguments need to initialize befor CreateMessageData().
            mainHandle = 0;
		    // C# requires out parameters to be definitely assigned before they are read into args
		    // below; these zeros are placeholders that the response values replace.
		    subHandle = 0;
            
            System.Reflection.MethodInfo m = (new GetWindowHandleDelegate(GetWindowHandle)).Method;
            // The placeholders are boxed into args so that the array's length and order match m's
            // two parameters.
            object[] args = { mainHandle, subHandle };
            
            ICVAPIMessage message = CreateMessageData(args, m);
            // The response is kept in a local so that the out data is read from this single call;
            // calling SMsg again would send a second message.
            ICVAPIResponse response = SMsg(message);
            
            // results is positional, following m's parameter order: index 0 maps to mainHandle and
            // index 1 to subHandle.
            object[] results = CreateResponseOutParam(response.ApiOutData, m);
            // The unbox cast to int throws if the element is null or holds a different type.
            mainHandle = (int)results[0];
                        subHandle = (int)results[1];
                    }
        #endregion
 

 		 #region HideWindow
        /// <summary>
        /// A single handle id is forwarded with no check in the stub, so any int, zero included, is
        /// sent as given.
        /// </summary>
        [ICVAPIAttribute(280, MsgSyncType.Async)]
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        public void HideWindow(int handleId) 
        {
            ICVApplication.AppLogger.Trace("");
            
            System.Reflection.MethodInfo m = (new HideWindowDelegate(HideWindow)).Method;
            object[] args = { handleId };
            
            ICVAPIMessage message = CreateMessageData(args, m);
            SMsg(message);
        }
        #endregion
 

 		 #region ShowWindow
        /// <summary>
        /// This is the counterpart of HideWindow above, with the same one-argument body and only
        /// the delegate type and attribute number changed.
        /// </summary>
        [ICVAPIAttribute(281, MsgSyncType.Async)]
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        public void ShowWindow(int handleId) 
        {
            ICVApplication.AppLogger.Trace("");
            
            System.Reflection.MethodInfo m = (new ShowWindowDelegate(ShowWindow)).Method;
            object[] args = { handleId };
            
            ICVAPIMessage message = CreateMessageData(args, m);
            SMsg(message);
        }
        #endregion
 

 		 #region MoveWindow
        /// <summary>
        /// The five ints are sent in the order handleId, x, y, width, height; reordering args
        /// without reordering the parameters would pair values with the wrong names in m.
        /// </summary>
        [ICVAPIAttribute(282, MsgSyncType.Async)]
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        public void MoveWindow(int handleId, int x, int y, int width, int height) 
        {
            ICVApplication.AppLogger.Trace("");
            
            System.Reflection.MethodInfo m = (new MoveWindowDelegate(MoveWindow)).Method;
            object[] args = { handleId, x, y, width, height };
            
            ICVAPIMessage message = CreateMessageData(args, m);
            SMsg(message);
        }
        #endregion
 

 		 #region VpuControl_IsVpuVer30_50
        /// <summary>
        /// The answer comes from the response rather than from any local check, since the stub
        /// computes nothing itself.
        /// </summary>
        [ICVAPIAttribute(283, MsgSyncType.Async)]
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        public bool VpuControl_IsVpuVer30_50() 
        {
            ICVApplication.AppLogger.Trace("");
            
            System.Reflection.MethodInfo m = (new VpuControl_IsVpuVer30_50Delegate(VpuControl_IsVpuVer30_50)).Method;
            object[] args = { };
            
            ICVAPIMessage message = CreateMessageData(args, m);
            // toObject converts ApiReturn to m.ReturnType, which is bool here, and the cast then
            // unboxes it; a null result makes the unbox throw rather than yield false.
            return (bool)DataContractUtil.toObject(SMsg(message).ApiReturn, m.ReturnType);
        }
        #endregion
 

 		 #region StealthApplication_SetOfficerInfo1
        /// <summary>
        /// Marked Sync, takes no arguments and drops the response, in the same way as the
        /// SetOfficerInfo2 stub that follows.
        /// </summary>
        [ICVAPIAttribute(284, MsgSyncType.Sync)]
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        public void StealthApplication_SetOfficerInfo1() 
        {
            ICVApplication.AppLogger.Trace("");
            
            System.Reflection.MethodInfo m = (new StealthApplication_SetOfficerInfo1Delegate(StealthApplication_SetOfficerInfo1)).Method;
            object[] args = { };
            
            ICVAPIMessage message = CreateMessageData(args, m);
            SMsg(message);
        }
        #endregion
 

 		 #region StealthApplication_SetOfficerInfo2
        [ICVAPIAttribute(285, MsgSyncType.Sync)]
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        public void StealthApplication_SetOfficerInfo2() 
        {
            ICVApplication.AppLogger.Trace("");
            
            System.Reflection.MethodInfo m = (new StealthApplication_SetOfficerInfo2Delegate(StealthApplication_SetOfficerInfo2)).Method;
            object[] args = { };
            
            ICVAPIMessage message = CreateMessageData(args, m);
            SMsg(message);
        }
        #endregion
 

 		 #region VpuControl_IsVpuVer30_51
        /// <summary>
        /// The body is the same as the other version queries; only the delegate type and the
        /// attribute number differ.
        /// </summary>
        [ICVAPIAttribute(286, MsgSyncType.Async)]
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        public bool VpuControl_IsVpuVer30_51() 
        {
            ICVApplication.AppLogger.Trace("");
            
            System.Reflection.MethodInfo m = (new VpuControl_IsVpuVer30_51Delegate(VpuControl_IsVpuVer30_51)).Method;
            object[] args = { };
            
            ICVAPIMessage message = CreateMessageData(args, m);
            return (bool)DataContractUtil.toObject(SMsg(message).ApiReturn, m.ReturnType);
        }
        #endregion
 

 		 #region StealthApplication_IsBWCUploading
        /// <summary>
        /// The bool result is carried in the response's ApiReturn and unboxed after conversion, as
        /// in the version queries.
        /// </summary>
        [ICVAPIAttribute(287, MsgSyncType.Async)]
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        public bool StealthApplication_IsBWCUploading() 
        {
            ICVApplication.AppLogger.Trace("");
            
            System.Reflection.MethodInfo m = (new StealthApplication_IsBWCUploadingDelegate(StealthApplication_IsBWCUploading)).Method;
            object[] args = { };
            
            ICVAPIMessage message = CreateMessageData(args, m);
            return (bool)DataContractUtil.toObject(SMsg(message).ApiReturn, m.ReturnType);
        }
        #endregion
 

 		 #region StealthApplication_StartBWCUploading
        /// <summary>
        /// The three arguments travel as given, with both bool flags boxed into args and no default
        /// applied here.
        /// </summary>
        [ICVAPIAttribute(288, MsgSyncType.Sync)]
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        public void StealthApplication_StartBWCUploading(string excludedEvent, bool boClassifyCheckEnabled, bool boExecFirmwareUpdate) 
        {
            ICVApplication.AppLogger.Trace("");
            
            System.Reflection.MethodInfo m = (new StealthApplication_StartBWCUploadingDelegate(StealthApplication_StartBWCUploading)).Method;
            object[] args = { excludedEvent, boClassifyCheckEnabled, boExecFirmwareUpdate };
            
            ICVAPIMessage message = CreateMessageData(args, m);
            SMsg(message);
        }
        #endregion
 

 		 #region StealthApplication_CancelBWCUploading
        [ICVAPIAttribute(289, MsgSyncType.Sync)]
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        public void StealthApplication_CancelBWCUploading() 
        {
            ICVApplication.AppLogger.Trace("");
            
            System.Reflection.MethodInfo m = (new StealthApplication_CancelBWCUploadingDelegate(StealthApplication_CancelBWCUploading)).Method;
            object[] args = { };
            
            ICVAPIMessage message = CreateMessageData(args, m);
            SMsg(message);
        }
        #endregion
 

 		 #region StealthApplication_RefreshBWCBattery
        /// <summary>
        /// The int result comes from ApiReturn through toObject and an unbox cast, so a value of
        /// any other type makes the cast throw.
        /// </summary>
        [ICVAPIAttribute(290, MsgSyncType.Async)]
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        public int StealthApplication_RefreshBWCBattery() 
        {
            ICVApplication.AppLogger.Trace("");
            
            System.Reflection.MethodInfo m = (new StealthApplication_RefreshBWCBatteryDelegate(StealthApplication_RefreshBWCBattery)).Method;
            object[] args = { };
            
            ICVAPIMessage message = CreateMessageData(args, m);
            return (int)DataContractUtil.toObject(SMsg(message).ApiReturn, m.ReturnType);
        }
        #endregion
 

 		 #region StealthApplication_SetBWCAutoUploadMode
        /// <summary>
        /// mode is boxed into args as a BwcUploadMode value and sent without any range check in the
        /// stub.
        /// </summary>
        [ICVAPIAttribute(291, MsgSyncType.Sync)]
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        public void StealthApplication_SetBWCAutoUploadMode(BwcUploadMode mode) 
        {
            ICVApplication.AppLogger.Trace("");
            
            System.Reflection.MethodInfo m = (new StealthApplication_SetBWCAutoUploadModeDelegate(StealthApplication_SetBWCAutoUploadMode)).Method;
            object[] args = { mode };
            
            ICVAPIMessage message = CreateMessageData(args, m);
            SMsg(message);
        }
        #endregion
 

 		 #region VpuControl_ConfigIF_GetBWCModeInfo
        /// <summary>
        /// Both response paths are used here: info comes from ApiOutData and the ResultCode comes
        /// from ApiReturn of the same response.
        /// </summary>
        [ICVAPIAttribute(292, MsgSyncType.Async)]
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        public ResultCode VpuControl_ConfigIF_GetBWCModeInfo(out BWCModeInfo info) 
        {
            ICVApplication.AppLogger.Trace("");
            
            // ref arguments need to initialize befor CreateMessageData().
            info = null;
            
            // info is still null when it is packed into args; the value the caller receives is
            // whatever CreateResponseOutParam rebuilds.
            System.Reflection.MethodInfo m = (new VpuControl_ConfigIF_GetBWCModeInfoDelegate(VpuControl_ConfigIF_GetBWCModeInfo)).Method;
            object[] args = { info };
            
            ICVAPIMessage message = CreateMessageData(args, m);
            ICVAPIResponse response = SMsg(message);
            
            object[] results = CreateResponseOutParam(response.ApiOutData, m);
            // If results[0] is null, info ends up null, because a cast to a reference type passes
            // null through.
            info = (BWCModeInfo)results[0];
            
            // ApiReturn is read from the response held above, so the status and the out value come
            // from the same message.
            return (ResultCode)DataContractUtil.toObject(response.ApiReturn, m.ReturnType);
        }
        #endregion
 

 		 #region VpuControl_ConfigIF_SetBWCModeInfo
        /// <summary>
        /// The caller's info object is sent with no null check here, and the outcome comes back as
        /// a ResultCode converted from ApiReturn.
        /// </summary>
        [ICVAPIAttribute(293, MsgSyncType.Async)]
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        public ResultCode VpuControl_ConfigIF_SetBWCModeInfo(BWCModeInfo info) 
        {
            ICVApplication.AppLogger.Trace("");
            
            System.Reflection.MethodInfo m = (new VpuControl_ConfigIF_SetBWCModeInfoDelegate(VpuControl_ConfigIF_SetBWCModeInfo)).Method;
            object[] args = { info };
            
            ICVAPIMessage message = CreateMessageData(args, m);
            return (ResultCode)DataContractUtil.toObject(SMsg(message).ApiReturn, m.ReturnType);
        }
        #endregion
 

 		 #region VpuControl_IsVpuVer30_60
        /// <summary>
        /// Another boolean version query with the same pattern, conversion and unbox as
        /// VpuControl_IsVpuVer30_50.
        /// </summary>
        [ICVAPIAttribute(294, MsgSyncType.Async)]
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        public bool VpuControl_IsVpuVer30_60() 
        {
            ICVApplication.AppLogger.Trace("");
            
            System.Reflection.MethodInfo m = (new VpuControl_IsVpuVer30_60Delegate(VpuControl_IsVpuVer30_60)).Method;
            object[] args = { };
            
            ICVAPIMessage message = CreateMessageData(args, m);
            return (bool)DataContractUtil.toObject(SMsg(message).ApiReturn, m.ReturnType);
        }
        #endregion
 

 		 #region VpuControl_IsVpuVer20_60
        /// <summary>
        /// The result is unboxed from ApiReturn in the same way as the 30_x queries, even though
        /// this one is numbered in a different family.
        /// </summary>
        [ICVAPIAttribute(295, MsgSyncType.Async)]
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        public bool VpuControl_IsVpuVer20_60() 
        {
            ICVApplication.AppLogger.Trace("");
            
            System.Reflection.MethodInfo m = (new VpuControl_IsVpuVer20_60Delegate(VpuControl_IsVpuVer20_60)).Method;
            object[] args = { };
            
            ICVAPIMessage message = CreateMessageData(args, m);
            return (bool)DataContractUtil.toObject(SMsg(message).ApiReturn, m.ReturnType);
        }
        #endregion
 

 		 #region VpuControl_ConfigIF_GetTriggerFilterInfo
        /// <summary>
        /// Follows the same out-parameter pattern as VpuControl_ConfigIF_GetBWCModeInfo, now with a
        /// TriggerFilterInfo payload.
        /// </summary>
        [ICVAPIAttribute(296, MsgSyncType.Async)]
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        public ResultCode VpuControl_ConfigIF_GetTriggerFilterInfo(out TriggerFilterInfo info) 
        {
            ICVApplication.AppLogger.Trace("");
            
            // ref arguments need to initialize befor CreateMessageData().
            info = null;
            
            // m carries the out parameter's type, which CreateResponseOutParam is given together
            // with ApiOutData.
            System.Reflection.MethodInfo m = (new VpuControl_ConfigIF_GetTriggerFilterInfoDelegate(VpuControl_ConfigIF_GetTriggerFilterInfo)).Method;
            object[] args = { info };
            
            ICVAPIMessage message = CreateMessageData(args, m);
            ICVAPIResponse response = SMsg(message);
            
            object[] results = CreateResponseOutParam(response.ApiOutData, m);
            // Index 0 is used because info is the method's only out parameter.
            info = (TriggerFilterInfo)results[0];
            
            return (ResultCode)DataContractUtil.toObject(response.ApiReturn, m.ReturnType);
        }
        #endregion
 

 		 #region VpuControl_ConfigIF_SetTriggerFilterInfo
        /// <summary>
        /// This mirrors the getter above: the object goes out as the only argument and a ResultCode
        /// comes back.
        /// </summary>
        [ICVAPIAttribute(297, MsgSyncType.Async)]
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        public ResultCode VpuControl_ConfigIF_SetTriggerFilterInfo(TriggerFilterInfo info) 
        {
            ICVApplication.AppLogger.Trace("");
            
            System.Reflection.MethodInfo m = (new VpuControl_ConfigIF_SetTriggerFilterInfoDelegate(VpuControl_ConfigIF_SetTriggerFilterInfo)).Method;
            object[] args = { info };
            
            ICVAPIMessage message = CreateMessageData(args, m);
            return (ResultCode)DataContractUtil.toObject(SMsg(message).ApiReturn, m.ReturnType);
        }
        #endregion
 

 		 #region StealthApplication_SetLoginInfoIntoBWC
        /// <summary>
        /// The bool flag is forwarded, and the answer is a ResultCode converted from ApiReturn
        /// rather than a bool.
        /// </summary>
        [ICVAPIAttribute(298, MsgSyncType.Async)]
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        public ResultCode StealthApplication_SetLoginInfoIntoBWC(bool isSetLoginInfoIntoBWC) 
        {
            ICVApplication.AppLogger.Trace("");
            
            System.Reflection.MethodInfo m = (new StealthApplication_SetLoginInfoIntoBWCDelegate(StealthApplication_SetLoginInfoIntoBWC)).Method;
            object[] args = { isSetLoginInfoIntoBWC };
            
            ICVAPIMessage message = CreateMessageData(args, m);
            return (ResultCode)DataContractUtil.toObject(SMsg(message).ApiReturn, m.ReturnType);
        }
        #endregion
 

 		 #region StealthApplication_WriteBWCUploaderSrvSetting
        /// <summary>
        /// Void and Async, so the setting object is sent, the response is ignored and the caller
        /// gets no result code.
        /// </summary>
        [ICVAPIAttribute(299, MsgSyncType.Async)]
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        public void StealthApplication_WriteBWCUploaderSrvSetting(BWCUploaderSrvSetting bwcsetting) 
        {
            ICVApplication.AppLogger.Trace("");
            
            System.Reflection.MethodInfo m = (new StealthApplication_WriteBWCUploaderSrvSettingDelegate(StealthApplication_WriteBWCUploaderSrvSetting)).Method;
            object[] args = { bwcsetting };
            
            ICVAPIMessage message = CreateMessageData(args, m);
            SMsg(message);
        }
        #endregion
 

 		 #region VpuControl_IsVpuVer30_70
        /// <summary>
        /// This is a boolean version query; every one in this file builds an empty args array and
        /// unboxes ApiReturn.
        /// </summary>
        [ICVAPIAttribute(300, MsgSyncType.Async)]
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        public bool VpuControl_IsVpuVer30_70() 
        {
            ICVApplication.AppLogger.Trace("");
            
            System.Reflection.MethodInfo m = (new VpuControl_IsVpuVer30_70Delegate(VpuControl_IsVpuVer30_70)).Method;
            object[] args = { };
            
            ICVAPIMessage message = CreateMessageData(args, m);
            return (bool)DataContractUtil.toObject(SMsg(message).ApiReturn, m.ReturnType);
        }
        #endregion
 

 		 #region VpuControl_IsVpuVer30_80
        /// <summary>
        /// Same version-query body; only the delegate type and the attribute number 301 set it
        /// apart.
        /// </summary>
        [ICVAPIAttribute(301, MsgSyncType.Async)]
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        public bool VpuControl_IsVpuVer30_80() 
        {
            ICVApplication.AppLogger.Trace("");
            
            System.Reflection.MethodInfo m = (new VpuControl_IsVpuVer30_80Delegate(VpuControl_IsVpuVer30_80)).Method;
            object[] args = { };
            
            ICVAPIMessage message = CreateMessageData(args, m);
            return (bool)DataContractUtil.toObject(SMsg(message).ApiReturn, m.ReturnType);
        }
        #endregion
 

 		 #region VpuControl_IsVpuVer30_90
        /// <summary>
        /// Same version-query body; a null or non-bool ApiReturn after conversion makes the final
        /// cast throw.
        /// </summary>
        [ICVAPIAttribute(302, MsgSyncType.Async)]
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        public bool VpuControl_IsVpuVer30_90() 
        {
            ICVApplication.AppLogger.Trace("");
            
            System.Reflection.MethodInfo m = (new VpuControl_IsVpuVer30_90Delegate(VpuControl_IsVpuVer30_90)).Method;
            object[] args = { };
            
            ICVAPIMessage message = CreateMessageData(args, m);
            return (bool)DataContractUtil.toObject(SMsg(message).ApiReturn, m.ReturnType);
        }
        #endregion
 

 		 #region VpuControl_IsVpuVer30_100
        /// <summary>
        /// Same version-query body, with its own delegate type and attribute number.
        /// </summary>
        [ICVAPIAttribute(303, MsgSyncType.Async)]
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        public bool VpuControl_IsVpuVer30_100() 
        {
            ICVApplication.AppLogger.Trace("");
            
            System.Reflection.MethodInfo m = (new VpuControl_IsVpuVer30_100Delegate(VpuControl_IsVpuVer30_100)).Method;
            object[] args = { };
            
            ICVAPIMessage message = CreateMessageData(args, m);
            return (bool)DataContractUtil.toObject(SMsg(message).ApiReturn, m.ReturnType);
        }
        #endregion
 

 		 #region VpuControl_ConfigIF_GetPermissionRuleFile
        /// <summary>
        /// Follows the same out-parameter pattern as the other ConfigIF getters, now with a
        /// Permission payload.
        /// </summary>
        [ICVAPIAttribute(304, MsgSyncType.Async)]
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        public ResultCode VpuControl_ConfigIF_GetPermissionRuleFile(out Permission permission) 
        {
            ICVApplication.AppLogger.Trace("");
            
            // ref arguments need to initialize befor CreateMessageData().
            permission = null;
            
            System.Reflection.MethodInfo m = (new VpuControl_ConfigIF_GetPermissionRuleFileDelegate(VpuControl_ConfigIF_GetPermissionRuleFile)).Method;
            object[] args = { permission };
            
            ICVAPIMessage message = CreateMessageData(args, m);
            ICVAPIResponse response = SMsg(message);
            
            object[] results = CreateResponseOutParam(response.ApiOutData, m);
            // Taken from position 0 of results, matching the single out parameter, and left null
            // if the response carries null there.
            permission = (Permission)results[0];
            
            // The status is converted from the same held response rather than from a second send.
            return (ResultCode)DataContractUtil.toObject(response.ApiReturn, m.ReturnType);
        }
        #endregion
 

 		 #region VpuControl_IsVpuVer30_110
        /// <summary>
        /// Another boolean version query with an empty args array and an unboxed ApiReturn.
        /// </summary>
        [ICVAPIAttribute(305, MsgSyncType.Async)]
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        public bool VpuControl_IsVpuVer30_110() 
        {
            ICVApplication.AppLogger.Trace("");
            
            System.Reflection.MethodInfo m = (new VpuControl_IsVpuVer30_110Delegate(VpuControl_IsVpuVer30_110)).Method;
            object[] args = { };
            
            ICVAPIMessage message = CreateMessageData(args, m);
            return (bool)DataContractUtil.toObject(SMsg(message).ApiReturn, m.ReturnType);
        }
        #endregion
 

 		 #region VpuControl_IsVpuVer30_120
        /// <summary>
        /// Same version-query body; only the delegate type and the attribute number 306 differ.
        /// </summary>
        [ICVAPIAttribute(306, MsgSyncType.Async)]
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        public bool VpuControl_IsVpuVer30_120() 
        {
            ICVApplication.AppLogger.Trace("");
            
            System.Reflection.MethodInfo m = (new VpuControl_IsVpuVer30_120Delegate(VpuControl_IsVpuVer30_120)).Method;
            object[] args = { };
            
            ICVAPIMessage message = CreateMessageData(args, m);
            return (bool)DataContractUtil.toObject(SMsg(message).ApiReturn, m.ReturnType);
        }
        #endregion
 

 		 #region VpuControl_IsVpuVer30_130
        /// <summary>
        /// This is the last stub in the file, a boolean version query carrying attribute number
        /// 307.
        /// </summary>
        [ICVAPIAttribute(307, MsgSyncType.Async)]
        [ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        public bool VpuControl_IsVpuVer30_130() 
        {
            ICVApplication.AppLogger.Trace("");
            
            System.Reflection.MethodInfo m = (new VpuControl_IsVpuVer30_130Delegate(VpuControl_IsVpuVer30_130)).Method;
            object[] args = { };
            
            ICVAPIMessage message = CreateMessageData(args, m);
            return (bool)DataContractUtil.toObject(SMsg(message).ApiReturn, m.ReturnType);
        }
        #endregion
 
    }
}
