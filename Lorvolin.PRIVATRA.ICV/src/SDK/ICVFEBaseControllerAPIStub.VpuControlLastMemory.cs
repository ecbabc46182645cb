/*
 * Forwards a set of SDK calls from a local stub across a message channel, covering VPU control,
 * application settings, remembered login values and main-window placement. Every method follows
 * one pattern: it traces entry, gets its own MethodInfo through a delegate built from itself,
 * packs its arguments into an object array, builds a message with CreateMessageData, hands it to
 * SMsg and converts the reply back. Return values come from ApiReturn through
 * DataContractUtil.toObject, using the method's declared return type. Out parameters come from
 * ApiOutData through CreateResponseOutParam. The ICVAPI attributes number the methods 30 through
 * 61 in this file, and some are also marked MsgSyncType.Async.
 */
using System;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using static Lorvolin.PRIVATRA.ICV.SDK.FEBase;
using Lorvolin.PRIVATRA.ICV.APFW.Util;

using System.Reflection;
using Lorvolin.PRIVATRA.ICV.FESDK;
using static Lorvolin.PRIVATRA.ICV.SDK.FEDef;
using System.Windows;


namespace Lorvolin.PRIVATRA.ICV.SDK
{
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public partial class ICVFEBaseControllerAPIStub : ICVAPISender, IICVFEBaseControllerAPI
    {
        /// <summary>
        /// Sends the poll interval and the enabled flag, then returns the ResultCode decoded from
        /// the reply. Every method below repeats this pattern with different argument and return
        /// types.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(30)]
        public ResultCode VpuControl_ConfigIF_SetPollInterval(Int32 pollInterval, Boolean pollEnabled)
        {
            ICVApplication.AppLogger.Trace("");
            // The delegate type must match this method's exact signature, so its Method property
            // yields this method's own MethodInfo. If a parameter or the return type changes, the
            // matching delegate type must change too, or this line stops compiling. This
            // MethodInfo then drives both message creation and reply decoding.
            MethodInfo methodInfo = new VpuControl_ConfigIF_SetPollIntervalDelegate(VpuControl_ConfigIF_SetPollInterval).Method;
            // Arguments go in declaration order so they line up with the parameters on methodInfo.
            // Value types such as Int32 and Boolean are boxed when placed in this array.
            Object[] args = { pollInterval, pollEnabled };
            // Builds the outgoing message from the argument values together with this method's
            // MethodInfo, so the two must agree in count and order.
            ICVAPIMessage msg = CreateMessageData(args, methodInfo);
            // SMsg returns the reply as an ICVAPIResponse. Callers read it through ApiReturn and,
            // in methods with out parameters, through ApiOutData.
            ICVAPIResponse ret = SMsg(msg);
            // toObject is given methodInfo.ReturnType, so the decoded object already has the
            // declared type and the cast only converts it to the static type.
            return (ResultCode)DataContractUtil.toObject(ret.ApiReturn, methodInfo.ReturnType);

        }

        /// <summary>
        /// Takes no arguments, so an empty array is sent. As a void method it reads nothing from
        /// the reply.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(31)]
        public void StealthApplication_TimeSyncFEtoVPU()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new StealthApplication_TimeSyncFEtoVPUDelegate(StealthApplication_TimeSyncFEtoVPU).Method;
            Object[] args = {  };
            ICVAPIMessage msg = CreateMessageData(args, methodInfo);
            ICVAPIResponse ret = SMsg(msg);
            return;

        }

        /// <summary>
        /// Sends the buffering info as its single argument. The method numbered 47 below takes the
        /// same argument type but goes out under its own delegate and number.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(32)]
        public void StealthApplication_RemoteVPUSettingCommon_SetupBuffering(BECommSetupBufferingInfo appInfo)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new StealthApplication_RemoteVPUSettingCommon_SetupBufferingDelegate(StealthApplication_RemoteVPUSettingCommon_SetupBuffering).Method;
            Object[] args = { appInfo };
            ICVAPIMessage msg = CreateMessageData(args, methodInfo);
            ICVAPIResponse ret = SMsg(msg);
            return;

        }

        /// <summary>
        /// A cast to String accepts null, so callers may get null if the decoded value is null.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(33)]
        public String VpuControl_BECommIF_GetVPUMacAddress()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new VpuControl_BECommIF_GetVPUMacAddressDelegate(VpuControl_BECommIF_GetVPUMacAddress).Method;
            Object[] args = {  };
            ICVAPIMessage msg = CreateMessageData(args, methodInfo);
            ICVAPIResponse ret = SMsg(msg);
            return (String)DataContractUtil.toObject(ret.ApiReturn, methodInfo.ReturnType);

        }

        /// <summary>
        /// Sends the requested list and returns two results: a ResultCode and the list that comes
        /// back in the out parameter.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(34)]
        public ResultCode VpuControl_ConfigIF_ForceDisableSetting(List<String> inDisableSettings, out List<String> outDisableSettings)
        {
            ICVApplication.AppLogger.Trace("");
            // C# requires an out parameter to be assigned before it is read, and the next lines
            // put it into args. Copying the input reference fills that slot, and the reply
            // overwrites it afterwards.
            outDisableSettings = inDisableSettings;
            MethodInfo methodInfo = new VpuControl_ConfigIF_ForceDisableSettingDelegate(VpuControl_ConfigIF_ForceDisableSetting).Method;
            // The out parameter still takes a slot in args, so the array holds one entry per
            // declared parameter, two here.
            Object[] args = { inDisableSettings, outDisableSettings };
            ICVAPIMessage msg = CreateMessageData(args, methodInfo);
            ICVAPIResponse ret = SMsg(msg);
            // CreateResponseOutParam decodes ApiOutData against methodInfo. Index 0 is read here
            // as the only out parameter.
            Object[] outParams = CreateResponseOutParam(ret.ApiOutData, methodInfo);
            // The caller receives the list from the reply, not the one passed in, so it can differ
            // from inDisableSettings.
            outDisableSettings = (List<String>)outParams[0];
            return (ResultCode)DataContractUtil.toObject(ret.ApiReturn, methodInfo.ReturnType);

        }

        /// <summary>
        /// Returns two string arrays through out parameters, plus a Boolean result.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(35)]
        public Boolean VpuControl_ConfigIF_GetFieldValueFromFiveFieldText(out String[] filefatr, out String[] filefdef)
        {
            ICVApplication.AppLogger.Trace("");
            // Both out arrays start as five empty strings so they are definitely assigned and can
            // be sent in args. The reply replaces them, so their contents on return come only from
            // the decoded arrays.
            filefatr = new String[] {"", "", "", "", ""};
            filefdef = new String[] {"", "", "", "", ""};
            MethodInfo methodInfo = new VpuControl_ConfigIF_GetFieldValueFromFiveFieldTextDelegate(VpuControl_ConfigIF_GetFieldValueFromFiveFieldText).Method;
            Object[] args = { filefatr, filefdef };
            ICVAPIMessage msg = CreateMessageData(args, methodInfo);
            ICVAPIResponse ret = SMsg(msg);
            // outParams[0] is taken as filefatr and outParams[1] as filefdef, matching their order
            // in the signature. Reordering the out parameters would require swapping these
            // indexes.
            Object[] outParams = CreateResponseOutParam(ret.ApiOutData, methodInfo);
            filefatr = (String[])outParams[0];
            filefdef = (String[])outParams[1];
            // The cast to Boolean unboxes, so a null decoded value would throw
            // NullReferenceException instead of returning false.
            return (Boolean)DataContractUtil.toObject(ret.ApiReturn, methodInfo.ReturnType);

        }

        /// <summary>
        /// Counterpart of the getter above: sends both arrays exactly as given, with no length
        /// check in this stub, and returns the decoded ResultCode.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(36)]
        public ResultCode VpuControl_ConfigIF_SetFiveFieldsCoded(String[] filefatr, String[] filefdef)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new VpuControl_ConfigIF_SetFiveFieldsCodedDelegate(VpuControl_ConfigIF_SetFiveFieldsCoded).Method;
            Object[] args = { filefatr, filefdef };
            ICVAPIMessage msg = CreateMessageData(args, methodInfo);
            ICVAPIResponse ret = SMsg(msg);
            return (ResultCode)DataContractUtil.toObject(ret.ApiReturn, methodInfo.ReturnType);

        }

        /// <summary>
        /// Marked MsgSyncType.Async in its ICVAPI attribute, but the body matches the unmarked void
        /// methods: it still calls SMsg and reads nothing back.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(37, MsgSyncType.Async)]
        public void VpuControl_ConfigIF_CreateFiveFieldTextFile(OfficerInfo info, String[] filefatr, String[] filefdef)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new VpuControl_ConfigIF_CreateFiveFieldTextFileDelegate(VpuControl_ConfigIF_CreateFiveFieldTextFile).Method;
            Object[] args = { info, filefatr, filefdef };
            ICVAPIMessage msg = CreateMessageData(args, methodInfo);
            ICVAPIResponse ret = SMsg(msg);
            return;

        }

        /// <summary>
        /// Gives its result only through the out parameter, since the method itself returns void.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(38)]
        public void StealthApplication_ReadPcSettings(out PcSetting setting)
        {
            ICVApplication.AppLogger.Trace("");
            // Set to null so it is assigned before being placed in args. The outgoing message
            // therefore carries null in this slot.
            setting = null;
            MethodInfo methodInfo = new StealthApplication_ReadPcSettingsDelegate(StealthApplication_ReadPcSettings).Method;
            Object[] args = { setting };
            ICVAPIMessage msg = CreateMessageData(args, methodInfo);
            ICVAPIResponse ret = SMsg(msg);
            Object[] outParams = CreateResponseOutParam(ret.ApiOutData, methodInfo);
            // setting takes the first decoded out value. The reply is its only source, since the
            // value sent was null.
            setting = (PcSetting)outParams[0];
            return;

        }

        /// <summary>
        /// Also marked Async: sends one Boolean and returns without converting anything from the
        /// reply.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(39, MsgSyncType.Async)]
        public void VpuControl_SetExitConnectLoop(Boolean value)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new VpuControl_SetExitConnectLoopDelegate(VpuControl_SetExitConnectLoop).Method;
            Object[] args = { value };
            ICVAPIMessage msg = CreateMessageData(args, methodInfo);
            ICVAPIResponse ret = SMsg(msg);
            return;

        }

        /// <summary>
        /// Takes no arguments, so the caller learns the outcome only from the decoded ResultCode.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(40)]
        public ResultCode VpuControl_UnlockSDK()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new VpuControl_UnlockSDKDelegate(VpuControl_UnlockSDK).Method;
            Object[] args = {  };
            ICVAPIMessage msg = CreateMessageData(args, methodInfo);
            ICVAPIResponse ret = SMsg(msg);
            return (ResultCode)DataContractUtil.toObject(ret.ApiReturn, methodInfo.ReturnType);

        }

        /// <summary>
        /// Sends the command, the parameter text and the id in that order. Unlike
        /// VpuControl_ExtendCommandObject below, it hands no value back to the caller.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(41)]
        public void VpuControl_ExtendCommand(Int32 cmd, String param, Int32  id)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new VpuControl_ExtendCommandDelegate(VpuControl_ExtendCommand).Method;
            Object[] args = { cmd, param, id };
            ICVAPIMessage msg = CreateMessageData(args, methodInfo);
            ICVAPIResponse ret = SMsg(msg);
            return;

        }

        /// <summary>
        /// Same shape as VpuControl_SetExitConnectLoop: marked Async, sends one Boolean and returns
        /// nothing.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(42, MsgSyncType.Async)]
        public void VpuControl_SetRecheckStop(Boolean value)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new VpuControl_SetRecheckStopDelegate(VpuControl_SetRecheckStop).Method;
            Object[] args = { value };
            ICVAPIMessage msg = CreateMessageData(args, methodInfo);
            ICVAPIResponse ret = SMsg(msg);
            return;

        }

        /// <summary>
        /// The cast to Boolean unboxes, so a null decoded value throws rather than reading as
        /// false.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(43)]
        public Boolean VpuControl_IsOpenFrontLid()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new VpuControl_IsOpenFrontLidDelegate(VpuControl_IsOpenFrontLid).Method;
            Object[] args = {  };
            ICVAPIMessage msg = CreateMessageData(args, methodInfo);
            ICVAPIResponse ret = SMsg(msg);
            return (Boolean)DataContractUtil.toObject(ret.ApiReturn, methodInfo.ReturnType);

        }

        /// <summary>
        /// The reply is decoded with VpuType as the target type and then cast to it.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(44)]
        public VpuType VpuControl_GetVpuVersion()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new VpuControl_GetVpuVersionDelegate(VpuControl_GetVpuVersion).Method;
            Object[] args = {  };
            ICVAPIMessage msg = CreateMessageData(args, methodInfo);
            ICVAPIResponse ret = SMsg(msg);
            return (VpuType)DataContractUtil.toObject(ret.ApiReturn, methodInfo.ReturnType);

        }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(45)]
        public Boolean VpuControl_LiveOpeIF_IsMainCameraOn()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new VpuControl_LiveOpeIF_IsMainCameraOnDelegate(VpuControl_LiveOpeIF_IsMainCameraOn).Method;
            Object[] args = {  };
            ICVAPIMessage msg = CreateMessageData(args, methodInfo);
            ICVAPIResponse ret = SMsg(msg);
            return (Boolean)DataContractUtil.toObject(ret.ApiReturn, methodInfo.ReturnType);

        }

        /// <summary>
        /// Unlike VpuControl_ExtendCommand, this takes an Object parameter and returns an Object.
        /// The return type passed to toObject is Object itself, so the caller gets whatever
        /// toObject produces for that type and must cast it.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(46)]
        public Object VpuControl_ExtendCommandObject(Int32 cmd, Object param)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new VpuControl_ExtendCommandObjectDelegate(VpuControl_ExtendCommandObject).Method;
            Object[] args = { cmd, param };
            ICVAPIMessage msg = CreateMessageData(args, methodInfo);
            ICVAPIResponse ret = SMsg(msg);
            return (Object)DataContractUtil.toObject(ret.ApiReturn, methodInfo.ReturnType);

        }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(47)]
        public void ViewFunc_ConfigView_SetApplicationSettings_SetupBuffering(BECommSetupBufferingInfo info)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new ViewFunc_ConfigView_SetApplicationSettings_SetupBufferingDelegate(ViewFunc_ConfigView_SetApplicationSettings_SetupBuffering).Method;
            Object[] args = { info };
            ICVAPIMessage msg = CreateMessageData(args, methodInfo);
            ICVAPIResponse ret = SMsg(msg);
            return;

        }

        /// <summary>
        /// Starts the LMem getters and setters. Each getter sends only its key, or nothing, and
        /// decodes the stored value. Each setter sends the value and returns without a result.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(48)]
        public String LMem_Get_ForceClassify_Tag()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new LMem_Get_ForceClassify_TagDelegate(LMem_Get_ForceClassify_Tag).Method;
            Object[] args = {  };
            ICVAPIMessage msg = CreateMessageData(args, methodInfo);
            ICVAPIResponse ret = SMsg(msg);
            return (String)DataContractUtil.toObject(ret.ApiReturn, methodInfo.ReturnType);

        }

        /// <summary>
        /// The index no is sent as is, with no range check in this stub, so any Int32 reaches the
        /// other side.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(49)]
        public LastMemoryOfficerInfo LMem_Get_Login_LastOfficer(Int32 no)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new LMem_Get_Login_LastOfficerDelegate(LMem_Get_Login_LastOfficer).Method;
            Object[] args = { no };
            ICVAPIMessage msg = CreateMessageData(args, methodInfo);
            ICVAPIResponse ret = SMsg(msg);
            return (LastMemoryOfficerInfo)DataContractUtil.toObject(ret.ApiReturn, methodInfo.ReturnType);

        }

        /// <summary>
        /// Pairs with LMem_Get_Login_LastOfficer: both take the same no argument first, and this
        /// one also sends the info object.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(50)]
        public void LMem_Set_Login_LastOfficer(Int32 no, LastMemoryOfficerInfo info)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new LMem_Set_Login_LastOfficerDelegate(LMem_Set_Login_LastOfficer).Method;
            Object[] args = { no, info };
            ICVAPIMessage msg = CreateMessageData(args, methodInfo);
            ICVAPIResponse ret = SMsg(msg);
            return;

        }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(51)]
        public Boolean LMem_Get_Login_OpenOption()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new LMem_Get_Login_OpenOptionDelegate(LMem_Get_Login_OpenOption).Method;
            Object[] args = {  };
            ICVAPIMessage msg = CreateMessageData(args, methodInfo);
            ICVAPIResponse ret = SMsg(msg);
            return (Boolean)DataContractUtil.toObject(ret.ApiReturn, methodInfo.ReturnType);

        }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(52)]
        public void LMem_Set_Login_OpenOption(Boolean value)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new LMem_Set_Login_OpenOptionDelegate(LMem_Set_Login_OpenOption).Method;
            Object[] args = { value };
            ICVAPIMessage msg = CreateMessageData(args, methodInfo);
            ICVAPIResponse ret = SMsg(msg);
            return;

        }

        /// <summary>
        /// Sends no and then text. LMem_Get_Login_LastField below takes the same no and returns the
        /// string.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(53)]
        public void LMem_Set_Login_LastField(Int32 no, String text)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new LMem_Set_Login_LastFieldDelegate(LMem_Set_Login_LastField).Method;
            Object[] args = { no, text };
            ICVAPIMessage msg = CreateMessageData(args, methodInfo);
            ICVAPIResponse ret = SMsg(msg);
            return;

        }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(54)]
        public String LMem_Get_Login_LastField(Int32 no)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new LMem_Get_Login_LastFieldDelegate(LMem_Get_Login_LastField).Method;
            Object[] args = { no };
            ICVAPIMessage msg = CreateMessageData(args, methodInfo);
            ICVAPIResponse ret = SMsg(msg);
            return (String)DataContractUtil.toObject(ret.ApiReturn, methodInfo.ReturnType);

        }

        /// <summary>
        /// These IDef getters all declare String as their return type, so even where a name
        /// suggests a number, the caller receives text and must parse it.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(55)]
        public String IDef_Get_SynchronizeTimeWithTimeZone()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new IDef_Get_SynchronizeTimeWithTimeZoneDelegate(IDef_Get_SynchronizeTimeWithTimeZone).Method;
            Object[] args = {  };
            ICVAPIMessage msg = CreateMessageData(args, methodInfo);
            ICVAPIResponse ret = SMsg(msg);
            return (String)DataContractUtil.toObject(ret.ApiReturn, methodInfo.ReturnType);

        }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(56)]
        public String IDef_Get_TransInterval()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new IDef_Get_TransIntervalDelegate(IDef_Get_TransInterval).Method;
            Object[] args = {  };
            ICVAPIMessage msg = CreateMessageData(args, methodInfo);
            ICVAPIResponse ret = SMsg(msg);
            return (String)DataContractUtil.toObject(ret.ApiReturn, methodInfo.ReturnType);

        }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(57)]
        public String IDef_Get_BESConnectRetryCount()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new IDef_Get_BESConnectRetryCountDelegate(IDef_Get_BESConnectRetryCount).Method;
            Object[] args = {  };
            ICVAPIMessage msg = CreateMessageData(args, methodInfo);
            ICVAPIResponse ret = SMsg(msg);
            return (String)DataContractUtil.toObject(ret.ApiReturn, methodInfo.ReturnType);

        }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(58)]
        public String IDef_Get_BESConnectTimeout()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new IDef_Get_BESConnectTimeoutDelegate(IDef_Get_BESConnectTimeout).Method;
            Object[] args = {  };
            ICVAPIMessage msg = CreateMessageData(args, methodInfo);
            ICVAPIResponse ret = SMsg(msg);
            return (String)DataContractUtil.toObject(ret.ApiReturn, methodInfo.ReturnType);

        }

        /// <summary>
        /// Point is a System.Windows value type, so the cast unboxes and a null decoded value would
        /// throw.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(59)]
        public Point LMem_Get_MainView_Location()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new LMem_Get_MainView_LocationDelegate(LMem_Get_MainView_Location).Method;
            Object[] args = {  };
            ICVAPIMessage msg = CreateMessageData(args, methodInfo);
            ICVAPIResponse ret = SMsg(msg);
            return (Point)DataContractUtil.toObject(ret.ApiReturn, methodInfo.ReturnType);

        }

        /// <summary>
        /// Sends the location as its only argument and pairs with LMem_Get_MainView_Location above.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(60)]
        public void LMem_Set_MainView_Location(Point location)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new LMem_Set_MainView_LocationDelegate(LMem_Set_MainView_Location).Method;
            Object[] args = { location };
            ICVAPIMessage msg = CreateMessageData(args, methodInfo);
            ICVAPIResponse ret = SMsg(msg);
            return;

        }

        /// <summary>
        /// The fully qualified return type names the same WindowState enum that the System.Windows
        /// using brings in. The cast below unboxes the decoded value to that enum.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(61)]
        public System.Windows.WindowState LMem_Get_MainView_WindowState()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new LMem_Get_MainView_WindowStateDelegate(LMem_Get_MainView_WindowState).Method;
            Object[] args = {  };
            ICVAPIMessage msg = CreateMessageData(args, methodInfo);
            ICVAPIResponse ret = SMsg(msg);
            return (System.Windows.WindowState)DataContractUtil.toObject(ret.ApiReturn, methodInfo.ReturnType);

        }
    }

}
