/*
 * Client-side proxy methods for the IICVFEBaseControllerAPI interface. None of them does the work
 * locally; each one turns its own call into an ICVAPIMessage and passes it to SMsg. The steps are
 * the same in every method: log a trace entry, get its own MethodInfo through a matching delegate
 * type, put the arguments into an object array, and call CreateMessageData and then SMsg. The
 * reply from SMsg is an ICVAPIResponse. Its ApiReturn field becomes the method's return value, and
 * methods with out parameters read them from ApiOutData through CreateResponseOutParam.
 */
using static Lorvolin.PRIVATRA.ICV.SDK.FEBase;
using static Lorvolin.PRIVATRA.ICV.SDK.FEDef;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Util;
using Lorvolin.PRIVATRA.ICV.FESDK;
using System.Reflection;
using System.Windows;
using FieldList = Lorvolin.PRIVATRA.ICV.SDK.FEBase.FieldList;
using DefaultInfo = Lorvolin.PRIVATRA.ICV.SDK.FEBase.DefaultInfo;
using AudioAllocationInfo = Lorvolin.PRIVATRA.ICV.SDK.FEBase.AudioAllocationInfo;
namespace Lorvolin.PRIVATRA.ICV.SDK
{
    public partial class ICVFEBaseControllerAPIStub : ICVAPISender, IICVFEBaseControllerAPI
    {
        /// <summary>
        /// Each proxy method carries an ICVAPI attribute with a number and a MsgSyncType. In this
        /// file the numbers go from 62 to 90, one per method with no repeats, so a new method
        /// should use a number that no other method in the class already uses.
        /// </summary>
        [ICVAPI(62, MsgSyncType.ASync0)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public void LMem_Set_MainView_WindowState(WindowState state)
        {
            // Every method in this file starts with this trace call, so each proxied call shows up
            // in the application log before its message is built.
            ICVApplication.AppLogger.Trace("");
            // Converting the method group to its named delegate type only compiles if the
            // delegate's signature matches this method. If the method's parameters change, the
            // delegate type must change too. The delegate is never invoked; it is created only to
            // read its Method property.
            MethodInfo methodInfo = new LMem_Set_MainView_WindowStateDelegate(LMem_Set_MainView_WindowState).Method;
            // The arguments go in the same order as the method's parameters, which is also the
            // order methodInfo reports, so keep the two in step when adding a parameter.
            object[] objs = { state };
            ICVAPIMessage message = CreateMessageData(objs, methodInfo);
            // Void methods throw away the response SMsg returns, so no return value or out data
            // from the other side reaches the caller.
            SMsg(message);
        }
        [ICVAPI(63, MsgSyncType.ASync0)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public string VpuControl_GetVpuDateInfo()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new VpuControl_GetVpuDateInfoDelegate(VpuControl_GetVpuDateInfo).Method;
            object[] objs = {};
            ICVAPIMessage message = CreateMessageData(objs, methodInfo);
            // DataContractUtil.toObject receives the declared return type, and its result is cast
            // to string. A null result passes through the reference cast unchanged.
            return (string)DataContractUtil.toObject(SMsg(message).ApiReturn, methodInfo.ReturnType);
        }
        [ICVAPI(64, MsgSyncType.ASync0)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public int VpuControl_DVDOpeIF_BurnCount()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new VpuControl_DVDOpeIF_BurnCountDelegate(VpuControl_DVDOpeIF_BurnCount).Method;
            object[] objs = {};
            ICVAPIMessage message = CreateMessageData(objs, methodInfo);
            // Casting to int unboxes the result. A null result throws NullReferenceException, and
            // a boxed value of any type other than int throws InvalidCastException.
            return (int)DataContractUtil.toObject(SMsg(message).ApiReturn, methodInfo.ReturnType);
        }
        [ICVAPI(65, MsgSyncType.ASync0)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public string[] LMem_Get_Login_LastField_Array()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new LMem_Get_Login_LastField_ArrayDelegate(LMem_Get_Login_LastField_Array).Method;
            object[] objs = {};
            ICVAPIMessage message = CreateMessageData(objs, methodInfo);
            // An array return value goes through the same conversion as a scalar one: ApiReturn
            // and typeof(string[]) are passed to toObject.
            return (string[])DataContractUtil.toObject(SMsg(message).ApiReturn, methodInfo.ReturnType);
        }
        /// <summary>
        /// This is the only method in this file marked MsgSyncType.ASync1; every other method uses
        /// ASync0. Apart from the attribute, its body follows the same send-and-ignore steps as the
        /// other void methods.
        /// </summary>
        [ICVAPI(66, MsgSyncType.ASync1)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public void Login_BG_RealTimeAuthenticateOfficer(UserAuthParamInfo info)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new Login_BG_RealTimeAuthenticateOfficerDelegate(Login_BG_RealTimeAuthenticateOfficer).Method;
            // The UserAuthParamInfo object is placed into the argument array exactly as the caller
            // passed it, with no check for null.
            object[] objs = { info };
            ICVAPIMessage message = CreateMessageData(objs, methodInfo);
            SMsg(message);
        }
        [ICVAPI(67, MsgSyncType.ASync0)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public void LMem_Set_DataContainer_DayNightState(string state)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new LMem_Set_DataContainer_DayNightStateDelegate(LMem_Set_DataContainer_DayNightState).Method;
            // The day/night state is sent as a string. This method does not check its value.
            object[] objs = { state };
            ICVAPIMessage message = CreateMessageData(objs, methodInfo);
            SMsg(message);
        }
        [ICVAPI(68, MsgSyncType.ASync0)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public int LMem_Get_DataContainer_VideoResolution()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new LMem_Get_DataContainer_VideoResolutionDelegate(LMem_Get_DataContainer_VideoResolution).Method;
            object[] objs = {};
            ICVAPIMessage message = CreateMessageData(objs, methodInfo);
            // The video resolution getter (68) and setter (69) are separate messages. A value set
            // here can only be read back through another round trip via SMsg.
            return (int)DataContractUtil.toObject(SMsg(message).ApiReturn, methodInfo.ReturnType);
        }
        [ICVAPI(69, MsgSyncType.ASync0)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public void LMem_Set_DataContainer_VideoResolution(int videoResolution)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new LMem_Set_DataContainer_VideoResolutionDelegate(LMem_Set_DataContainer_VideoResolution).Method;
            object[] objs = { videoResolution };
            ICVAPIMessage message = CreateMessageData(objs, methodInfo);
            SMsg(message);
        }
        [ICVAPI(70, MsgSyncType.ASync0)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public int LMem_Get_DataContainer_ViewMode()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new LMem_Get_DataContainer_ViewModeDelegate(LMem_Get_DataContainer_ViewMode).Method;
            object[] objs = {};
            ICVAPIMessage message = CreateMessageData(objs, methodInfo);
            // The view mode getter (70) and setter (71) follow the same get/set pattern as the
            // video resolution and video stream pairs around them.
            return (int)DataContractUtil.toObject(SMsg(message).ApiReturn, methodInfo.ReturnType);
        }
        [ICVAPI(71, MsgSyncType.ASync0)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public void LMem_Set_DataContainer_ViewMode(int viewMode)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new LMem_Set_DataContainer_ViewModeDelegate(LMem_Set_DataContainer_ViewMode).Method;
            object[] objs = { viewMode };
            ICVAPIMessage message = CreateMessageData(objs, methodInfo);
            SMsg(message);
        }
        [ICVAPI(72, MsgSyncType.ASync0)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public int LMem_Get_DataContainer_VideoStream()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new LMem_Get_DataContainer_VideoStreamDelegate(LMem_Get_DataContainer_VideoStream).Method;
            object[] objs = {};
            ICVAPIMessage message = CreateMessageData(objs, methodInfo);
            return (int)DataContractUtil.toObject(SMsg(message).ApiReturn, methodInfo.ReturnType);
        }
        [ICVAPI(73, MsgSyncType.ASync0)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public void LMem_Set_DataContainer_VideoStream(int videoStream)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new LMem_Set_DataContainer_VideoStreamDelegate(LMem_Set_DataContainer_VideoStream).Method;
            object[] objs = { videoStream };
            ICVAPIMessage message = CreateMessageData(objs, methodInfo);
            SMsg(message);
        }
        [ICVAPI(74, MsgSyncType.ASync0)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public long IDef_Get_SupportMajorVersion()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new IDef_Get_SupportMajorVersionDelegate(IDef_Get_SupportMajorVersion).Method;
            object[] objs = {};
            ICVAPIMessage message = CreateMessageData(objs, methodInfo);
            // The cast to long is an unboxing conversion, so toObject must produce a boxed long. A
            // boxed int here would throw InvalidCastException.
            return (long)DataContractUtil.toObject(SMsg(message).ApiReturn, methodInfo.ReturnType);
        }
        [ICVAPI(75, MsgSyncType.ASync0)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public long IDef_Get_SupportMinorVersion()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new IDef_Get_SupportMinorVersionDelegate(IDef_Get_SupportMinorVersion).Method;
            object[] objs = {};
            ICVAPIMessage message = CreateMessageData(objs, methodInfo);
            // Same as the major version getter, with its own number (75) and delegate.
            return (long)DataContractUtil.toObject(SMsg(message).ApiReturn, methodInfo.ReturnType);
        }
        [ICVAPI(76, MsgSyncType.ASync0)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode VpuControl_GetRecorderStatus(out RecorderStatus recorderStatus)
        {
            ICVApplication.AppLogger.Trace("");
            // C# does not let an out parameter be read until it has been assigned. Setting it to
            // RecorderStatus.Unknown first lets it fill its slot in the argument array on the next
            // lines.
            recorderStatus = RecorderStatus.Unknown;
            MethodInfo methodInfo = new VpuControl_GetRecorderStatusDelegate(VpuControl_GetRecorderStatus).Method;
            // The out parameter's current value, Unknown, takes its slot in the array, so objs has
            // the same number of entries as the method has parameters.
            object[] objs = {recorderStatus};
            ICVAPIMessage message = CreateMessageData(objs, methodInfo);
            // The response is kept in a local variable because both ApiOutData and ApiReturn are
            // read from this one response.
            ICVAPIResponse response = SMsg(message);
            // CreateResponseOutParam uses methodInfo to rebuild the out values from ApiOutData.
            // The indexing below shows that the resulting array holds only out parameters, in
            // declaration order.
            object[] resObjs = CreateResponseOutParam(response.ApiOutData, methodInfo);
            // The out value is replaced with whatever the response carries. Unknown remains only
            // as the value sent in the request.
            recorderStatus = (RecorderStatus)resObjs[0];
            // The out parameter is already assigned here, but if this conversion or cast throws,
            // the caller never receives the ResultCode.
            return (ResultCode)DataContractUtil.toObject(response.ApiReturn, methodInfo.ReturnType);
        }
        [ICVAPI(77, MsgSyncType.ASync0)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode VpuControl_ConfigIF_SynchronizeTime(bool ajustTimeZone)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new VpuControl_ConfigIF_SynchronizeTimeDelegate(VpuControl_ConfigIF_SynchronizeTime).Method;
            object[] objs = { ajustTimeZone };
            ICVAPIMessage message = CreateMessageData(objs, methodInfo);
            // The ajustTimeZone flag is the only argument. The outcome is reported only through
            // the ResultCode from ApiReturn.
            return (ResultCode)DataContractUtil.toObject(SMsg(message).ApiReturn, methodInfo.ReturnType);
        }
        [ICVAPI(78, MsgSyncType.ASync0)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public bool VpuControl_IsVpuBackgroundRec()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new VpuControl_IsVpuBackgroundRecDelegate(VpuControl_IsVpuBackgroundRec).Method;
            object[] objs = {};
            ICVAPIMessage message = CreateMessageData(objs, methodInfo);
            // Unboxing to bool requires toObject to produce a boxed bool. Null or any other type
            // throws before a value is returned.
            return (bool)DataContractUtil.toObject(SMsg(message).ApiReturn, methodInfo.ReturnType);
        }
        [ICVAPI(79, MsgSyncType.ASync0)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode VpuControl_ConfigIF_SetAudioMuteAllOff(AudioAllocationInfo info)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new VpuControl_ConfigIF_SetAudioMuteAllOffDelegate(VpuControl_ConfigIF_SetAudioMuteAllOff).Method;
            object[] objs = { info };
            ICVAPIMessage message = CreateMessageData(objs, methodInfo);
            // The AudioAllocationInfo argument is the type aliased to FEBase.AudioAllocationInfo
            // by the using directive at the top of this file.
            return (ResultCode)DataContractUtil.toObject(SMsg(message).ApiReturn, methodInfo.ReturnType);
        }
        [ICVAPI(80, MsgSyncType.ASync0)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode VpuControl_ConfigIF_SetCameraIRModeToInit(DefaultInfo info)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new VpuControl_ConfigIF_SetCameraIRModeToInitDelegate(VpuControl_ConfigIF_SetCameraIRModeToInit).Method;
            object[] objs = { info };
            ICVAPIMessage message = CreateMessageData(objs, methodInfo);
            // The DefaultInfo argument is likewise the alias for FEBase.DefaultInfo.
            return (ResultCode)DataContractUtil.toObject(SMsg(message).ApiReturn, methodInfo.ReturnType);
        }
        [ICVAPI(81, MsgSyncType.ASync0)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public void VpuControl_ConfigIF_SetDownloadListFileRetryMax(int max)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new VpuControl_ConfigIF_SetDownloadListFileRetryMaxDelegate(VpuControl_ConfigIF_SetDownloadListFileRetryMax).Method;
            object[] objs = { max };
            ICVAPIMessage message = CreateMessageData(objs, methodInfo);
            // The retry maximum is sent as given, with no range check, and no result comes back.
            SMsg(message);
        }
        [ICVAPI(82, MsgSyncType.ASync0)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode VpuControl_ConfigIF_GetFieldList(int fieldNo, out FieldList fieldList)
        {
            ICVApplication.AppLogger.Trace("");
            // The out parameter starts as null. This keeps the argument array's positions lined up
            // with the method's two parameters: fieldNo first, then the out slot.
            fieldList = null;
            MethodInfo methodInfo = new VpuControl_ConfigIF_GetFieldListDelegate(VpuControl_ConfigIF_GetFieldList).Method;
            object[] objs = {fieldNo,fieldList};
            ICVAPIMessage message = CreateMessageData(objs, methodInfo);
            ICVAPIResponse response = SMsg(message);
            object[] resObjs = CreateResponseOutParam(response.ApiOutData, methodInfo);
            // Index 0 is the first out parameter, not the first parameter overall. fieldNo is not
            // counted in resObjs. The reference cast lets a null list through.
            fieldList = (FieldList)resObjs[0];
            return (ResultCode)DataContractUtil.toObject(response.ApiReturn, methodInfo.ReturnType);
        }
        [ICVAPI(83, MsgSyncType.ASync0)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode VpuControl_ConfigIF_GetFieldList_WithPath(int fieldNo, string path, out FieldList fieldList, out string errInfo)
        {
            ICVApplication.AppLogger.Trace("");
            // Both out parameters are set to null first so they can occupy their slots in the
            // four-entry argument array.
            fieldList = null;
            errInfo = null;
            MethodInfo methodInfo = new VpuControl_ConfigIF_GetFieldList_WithPathDelegate(VpuControl_ConfigIF_GetFieldList_WithPath).Method;
            // Example: fieldNo 3 and path "x" produce objs = {3, "x", null, null}, one entry per
            // parameter in declaration order.
            object[] objs = {fieldNo,path,fieldList,errInfo};
            ICVAPIMessage message = CreateMessageData(objs, methodInfo);
            ICVAPIResponse response = SMsg(message);
            object[] resObjs = CreateResponseOutParam(response.ApiOutData, methodInfo);
            // resObjs counts only the out parameters: index 0 is fieldList and index 1 is errInfo,
            // even though in objs they sit at positions 2 and 3.
            fieldList = (FieldList)resObjs[0];
            // errInfo is filled from the response whatever ResultCode comes back, so callers can
            // read it even when the call fails.
            errInfo = (string)resObjs[1];
            return (ResultCode)DataContractUtil.toObject(response.ApiReturn, methodInfo.ReturnType);
        }
        [ICVAPI(84, MsgSyncType.ASync0)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public string VpuControl_ConfigIF_GetConfigDirectory()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new VpuControl_ConfigIF_GetConfigDirectoryDelegate(VpuControl_ConfigIF_GetConfigDirectory).Method;
            object[] objs = {};
            ICVAPIMessage message = CreateMessageData(objs, methodInfo);
            return (string)DataContractUtil.toObject(SMsg(message).ApiReturn, methodInfo.ReturnType);
        }
        [ICVAPI(85, MsgSyncType.ASync0)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode VpuControl_ConfigIF_GetOfficerList(out OfficerNameList nameList)
        {
            ICVApplication.AppLogger.Trace("");
            // As with the field list, the null placeholder is only there to fill the single out
            // slot in the argument array.
            nameList = null;
            MethodInfo methodInfo = new VpuControl_ConfigIF_GetOfficerListDelegate(VpuControl_ConfigIF_GetOfficerList).Method;
            object[] objs = {nameList};
            ICVAPIMessage message = CreateMessageData(objs, methodInfo);
            ICVAPIResponse response = SMsg(message);
            object[] resObjs = CreateResponseOutParam(response.ApiOutData, methodInfo);
            // nameList is the only out parameter here, so it is at index 0 of resObjs.
            nameList = (OfficerNameList)resObjs[0];
            return (ResultCode)DataContractUtil.toObject(response.ApiReturn, methodInfo.ReturnType);
        }
        [ICVAPI(86, MsgSyncType.ASync0)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode VpuControl_ConfigIF_GetOfficerList_WithPath(string path, int max, out OfficerNameList nameList, out string errInfo)
        {
            ICVApplication.AppLogger.Trace("");
            nameList = null;
            errInfo = null;
            MethodInfo methodInfo = new VpuControl_ConfigIF_GetOfficerList_WithPathDelegate(VpuControl_ConfigIF_GetOfficerList_WithPath).Method;
            // Here path and max come before the two out slots, so objs has four entries, while
            // resObjs below has two.
            object[] objs = {path,max,nameList,errInfo};
            ICVAPIMessage message = CreateMessageData(objs, methodInfo);
            ICVAPIResponse response = SMsg(message);
            object[] resObjs = CreateResponseOutParam(response.ApiOutData, methodInfo);
            // Index 0 is nameList and index 1 is errInfo. The two input parameters are not counted
            // in resObjs, just as in the field-list variant with a path.
            nameList = (OfficerNameList)resObjs[0];
            errInfo = (string)resObjs[1];
            return (ResultCode)DataContractUtil.toObject(response.ApiReturn, methodInfo.ReturnType);
        }
        [ICVAPI(87, MsgSyncType.ASync0)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode VpuControl_RestoreIF_StartRestore()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new VpuControl_RestoreIF_StartRestoreDelegate(VpuControl_RestoreIF_StartRestore).Method;
            object[] objs = {};
            ICVAPIMessage message = CreateMessageData(objs, methodInfo);
            // Start and stop restore (87, 88) are separate calls with no arguments. Each reports
            // only a ResultCode.
            return (ResultCode)DataContractUtil.toObject(SMsg(message).ApiReturn, methodInfo.ReturnType);
        }
        [ICVAPI(88, MsgSyncType.ASync0)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode VpuControl_RestoreIF_StopRestore()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new VpuControl_RestoreIF_StopRestoreDelegate(VpuControl_RestoreIF_StopRestore).Method;
            object[] objs = {};
            ICVAPIMessage message = CreateMessageData(objs, methodInfo);
            return (ResultCode)DataContractUtil.toObject(SMsg(message).ApiReturn, methodInfo.ReturnType);
        }
        [ICVAPI(89, MsgSyncType.ASync0)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode VpuControl_BECommIF_SetClassifyDialogDsp(bool dspflag)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new VpuControl_BECommIF_SetClassifyDialogDspDelegate(VpuControl_BECommIF_SetClassifyDialogDsp).Method;
            // The display flag is sent as the only argument. The ResultCode is the only thing
            // returned.
            object[] objs = { dspflag };
            ICVAPIMessage message = CreateMessageData(objs, methodInfo);
            return (ResultCode)DataContractUtil.toObject(SMsg(message).ApiReturn, methodInfo.ReturnType);
        }
        [ICVAPI(90, MsgSyncType.ASync0)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public bool VpuControl_BECommIF_CheckFilePath(string file)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new VpuControl_BECommIF_CheckFilePathDelegate(VpuControl_BECommIF_CheckFilePath).Method;
            // The file path string is sent unchanged; any checking happens wherever the message is
            // handled, not in this stub.
            object[] objs = {file};
            ICVAPIMessage message = CreateMessageData(objs, methodInfo);
            // Unboxing to bool requires toObject to produce a boxed bool. A null ApiReturn result
            // throws here instead of returning false.
            return (bool)DataContractUtil.toObject(SMsg(message).ApiReturn, methodInfo.ReturnType);
        }
    }
}
