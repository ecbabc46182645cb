/*
 * Turns each call into a message, sends it with SMsg and rebuilds the results from the reply.
 * Every method takes the same path: write an empty trace entry, pack its arguments into an object
 * array in signature order, pass that array and its own MethodInfo to CreateMessageData, send,
 * then convert the reply's ApiReturn to the declared return type with DataContractUtil.toObject.
 * Methods with an out parameter also rebuild it from ApiOutData through CreateResponseOutParam and
 * take element 0, since each has exactly one out parameter. The methods keep no fields of their
 * own, and each attribute pairs a distinct number with a MsgSyncType.
 */
using System;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.Authentication;
using Lorvolin.PRIVATRA.ICV.FESDK;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    public partial class ICVActiveXAPIStub : ICVAPISender, IICVActiveXAPI
    {
        /// <summary>
        /// Only member here marked MsgSyncType.ASYNC; all the others are SYNC, and in line with
        /// that this one returns void and never reads a reply.
        /// </summary>
        [ICVAPIAttribute(97, MsgSyncType.ASYNC)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public void VPUNet_ConnectASync(IoTAuthInfoCFG authInfo, string evVersion, string inIpAddress, int port, string systemName, ClientType client, Boolean isFirstCall)
        {
            // Every method starts with this trace call with empty text before it builds its
            // message.
            ICVApplication.AppLogger.Trace("");
            // Seven entries, one per parameter in declaration order, with port and isFirstCall
            // boxed; keep this order in step with the signature, because CreateMessageData
            // receives both these values and the MethodInfo that describes them.
            Object[] param = { authInfo, evVersion, inIpAddress, port, systemName, client, isFirstCall };
            // The delegate is built only to read its Method property, which is the MethodInfo of
            // this same method; nothing is invoked through it.
            ICVAPIMessage message = CreateMessageData(param, new VPUNet_ConnectASyncDelegate(this.VPUNet_ConnectASync).Method);
            // Whatever SMsg returns is discarded, so a caller gets no success or failure result
            // from this method.
            SMsg(message);
        }

        /// <summary>
        /// Synchronous: waits for SMsg's reply and returns the value carried in it.
        /// </summary>
        [ICVAPIAttribute(98, MsgSyncType.SYNC)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public Boolean VPUNet_Disconnect()
        {
            ICVApplication.AppLogger.Trace("");
            // A parameterless call still passes an array, just an empty one, so CreateMessageData
            // always gets a non-null argument list.
            Object[] param = { };
            ICVAPIMessage message = CreateMessageData(param, new VPUNet_DisconnectDelegate(this.VPUNet_Disconnect).Method);
            // The reply holds the encoded return value in ApiReturn.
            ICVAPIResponse response = SMsg(message);
            // toObject rebuilds the value using the MethodInfo's ReturnType, here System.Boolean,
            // and the cast then unboxes it; if toObject yields null, the unboxing throws
            // NullReferenceException.
            return (Boolean)APFW.Util.DataContractUtil.toObject(response.ApiReturn, new VPUNet_DisconnectDelegate(this.VPUNet_Disconnect).Method.ReturnType);
        }

        [ICVAPIAttribute(99, MsgSyncType.SYNC)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public Boolean VPUNet_IsAlive()
        {
            ICVApplication.AppLogger.Trace("");
            Object[] param = { };
            // Same shape as VPUNet_Disconnect, just bound to a different method, so the MethodInfo
            // identifies this call.
            ICVAPIMessage message = CreateMessageData(param, new VPUNet_IsAliveDelegate(this.VPUNet_IsAlive).Method);
            ICVAPIResponse response = SMsg(message);
            // A second delegate is created here only to read ReturnType; it is separate from the
            // one used to build the message.
            return (Boolean)APFW.Util.DataContractUtil.toObject(response.ApiReturn, new VPUNet_IsAliveDelegate(this.VPUNet_IsAlive).Method.ReturnType);
        }

        [ICVAPIAttribute(100, MsgSyncType.SYNC)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public String[] VPUNet_SendRequest(String[] request)
        {
            ICVApplication.AppLogger.Trace("");
            // The braces make a new one-element object array whose single entry is the whole
            // request array. A request of three strings still gives param.Length 1, matching the
            // single declared parameter.
            Object[] param = { request };
            ICVAPIMessage message = CreateMessageData(param, new VPUNet_SendRequestDelegate(this.VPUNet_SendRequest).Method);
            ICVAPIResponse response = SMsg(message);
            // Casting to String[] is a reference cast, so a null from toObject comes back as a
            // null result instead of throwing.
            return (String[])APFW.Util.DataContractUtil.toObject(response.ApiReturn, new VPUNet_SendRequestDelegate(this.VPUNet_SendRequest).Method.ReturnType);
        }

        [ICVAPIAttribute(101, MsgSyncType.SYNC)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public Boolean VPUNet_SendNotify(String[] msg)
        {
            ICVApplication.AppLogger.Trace("");
            // As in VPUNet_SendRequest, msg is carried as one element and is not spread into
            // separate entries.
            Object[] param = { msg };
            ICVAPIMessage message = CreateMessageData(param, new VPUNet_SendNotifyDelegate(this.VPUNet_SendNotify).Method);
            ICVAPIResponse response = SMsg(message);
            // Boolean result, unboxed from the converted ApiReturn as in VPUNet_Disconnect.
            return (Boolean)APFW.Util.DataContractUtil.toObject(response.ApiReturn, new VPUNet_SendNotifyDelegate(this.VPUNet_SendNotify).Method.ReturnType);
        }

        [ICVAPIAttribute(102, MsgSyncType.SYNC)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode Notify_SGExportLog(ClientType client, ModuleReadDestination readDestType, RecorderLogType vpuLogType,
            out String exportLogFile)
        {
            ICVApplication.AppLogger.Trace("");
            // An out parameter must be assigned before it can be read, and putting it in the array
            // reads it, so it is set to string.Empty first.
            exportLogFile = string.Empty;
            // Four entries for four declared parameters, the out one included as a placeholder:
            // {client, readDestType, vpuLogType, ""}.
            Object[] param = { client, readDestType, vpuLogType, exportLogFile };
            ICVAPIMessage message = CreateMessageData(param, new Notify_SGExportLogDelegate(this.Notify_SGExportLog).Method);
            ICVAPIResponse response = SMsg(message);
            // CreateResponseOutParam rebuilds the out values from ApiOutData with help from the
            // MethodInfo; this method has one out parameter, so its value sits at index 0.
            object[] cResponse1 = CreateResponseOutParam(response.ApiOutData, new Notify_SGExportLogDelegate(this.Notify_SGExportLog).Method);
            // Overwrites the string.Empty placeholder with the reply's value; as a reference cast
            // it accepts null.
            exportLogFile = (String)cResponse1[0];

            // The ResultCode comes from ApiReturn, separately from the out value read from
            // ApiOutData above.
            return (ResultCode)APFW.Util.DataContractUtil.toObject(response.ApiReturn, new Notify_SGExportLogDelegate(this.Notify_SGExportLog).Method.ReturnType);
        }

        [ICVAPIAttribute(103, MsgSyncType.SYNC)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode Notify_SGDeleteLog(ClientType client, RecorderLogType vpuLogType)
        {
            ICVApplication.AppLogger.Trace("");
            // No out parameter here, so only ApiReturn is read from the reply.
            Object[] param = { client, vpuLogType };
            ICVAPIMessage message = CreateMessageData(param, new Notify_SGDeleteLogDelegate(this.Notify_SGDeleteLog).Method);
            ICVAPIResponse response = SMsg(message);
            return (ResultCode)APFW.Util.DataContractUtil.toObject(response.ApiReturn, new Notify_SGDeleteLogDelegate(this.Notify_SGDeleteLog).Method.ReturnType);
        }

        [ICVAPIAttribute(104, MsgSyncType.SYNC)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode Notify_VSSetBMxxx(ClientType client, String[] param)
        {
            ICVApplication.AppLogger.Trace("");
            // Named cParam because the method's own String[] parameter is called param; that array
            // goes in as a single element, giving two entries.
            Object[] cParam = { client, param };
            ICVAPIMessage message = CreateMessageData(cParam, new Notify_VSSetBMxxxDelegate(this.Notify_VSSetBMxxx).Method);
            ICVAPIResponse response = SMsg(message);
            return (ResultCode)APFW.Util.DataContractUtil.toObject(response.ApiReturn, new Notify_VSSetBMxxxDelegate(this.Notify_VSSetBMxxx).Method.ReturnType);
        }

        [ICVAPIAttribute(105, MsgSyncType.SYNC)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode Notify_NWGetNetworkInfo(ClientType client, out String[] response)
        {
            ICVApplication.AppLogger.Trace("");
            // Null placeholder so the out parameter is definitely assigned before it is read into
            // cParam.
            response = null;
            object[] cParam = { client, response };
            ICVAPIMessage message = CreateMessageData(cParam, new Notify_NWGetNetworkInfoDelegate(this.Notify_NWGetNetworkInfo).Method);
            // Named iresponse because the name response is already taken by the out parameter.
            ICVAPIResponse iresponse = SMsg(message);
            object[] cResponse1 = CreateResponseOutParam(iresponse.ApiOutData, new Notify_NWGetNetworkInfoDelegate(this.Notify_NWGetNetworkInfo).Method);
            // Replaces the null placeholder; the caller's out array is whatever element 0 of the
            // rebuilt out values holds.
            response = (String[])cResponse1[0];
            return (ResultCode)APFW.Util.DataContractUtil.toObject(iresponse.ApiReturn, new Notify_NWGetNetworkInfoDelegate(this.Notify_NWGetNetworkInfo).Method.ReturnType);
        }

        [ICVAPIAttribute(106, MsgSyncType.SYNC)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode Notify_UINetLoadAreaPC(ClientType client)
        {
            ICVApplication.AppLogger.Trace("");
            // One entry, the boxed ClientType value, for the single parameter.
            object[] param = { client };
            ICVAPIMessage message = CreateMessageData(param, new Notify_UINetLoadAreaPCDelegate(this.Notify_UINetLoadAreaPC).Method);
            ICVAPIResponse response = SMsg(message);
            return (ResultCode)APFW.Util.DataContractUtil.toObject(response.ApiReturn, new Notify_UINetLoadAreaPCDelegate(this.Notify_UINetLoadAreaPC).Method.ReturnType);
        }

        [ICVAPIAttribute(107, MsgSyncType.SYNC)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode Notify_WaitForPCStartedLive(ClientType client, out String[] notifyParam)
        {
            ICVApplication.AppLogger.Trace("");
            // Null placeholder, needed because the out parameter is read into the array on the
            // next line.
            notifyParam = null;
            object[] param = { client, notifyParam };
            ICVAPIMessage message = CreateMessageData(param, new Notify_WaitForPCStartedLiveDelegate(this.Notify_WaitForPCStartedLive).Method);
            ICVAPIResponse response = SMsg(message);

            // Out values are rebuilt from ApiOutData only after SMsg has returned its reply.
            object[] cResponse1 = CreateResponseOutParam(response.ApiOutData, new Notify_WaitForPCStartedLiveDelegate(this.Notify_WaitForPCStartedLive).Method);
            notifyParam = (String[])cResponse1[0];

            // The return conversion does not depend on the out value set above; the two come from
            // separate parts of the reply.
            return (ResultCode)APFW.Util.DataContractUtil.toObject(response.ApiReturn,
                new Notify_WaitForPCStartedLiveDelegate(this.Notify_WaitForPCStartedLive).Method.ReturnType);
        }

        [ICVAPIAttribute(108, MsgSyncType.SYNC)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode Notify_SGCheckVUPModule(ClientType client, VpuType vpuVersion, String vupFile, out String[] param)
        {
            ICVApplication.AppLogger.Trace("");
            // Assigning null first lets the out parameter go into cParam as its fourth entry.
            param = null;
            // Order follows the signature: client, vpuVersion, vupFile, then the out placeholder.
            object[] cParam = { client, vpuVersion, vupFile, param };
            ICVAPIMessage message = CreateMessageData(cParam, new Notify_SGCheckVUPModuleDelegate(this.Notify_SGCheckVUPModule).Method);
            ICVAPIResponse response = SMsg(message);

            object[] cResponse1 = CreateResponseOutParam(response.ApiOutData, new Notify_SGCheckVUPModuleDelegate(this.Notify_SGCheckVUPModule).Method);
            // Single out parameter, so index 0 holds its value.
            param = (String[])cResponse1[0];

            return (ResultCode)APFW.Util.DataContractUtil.toObject(response.ApiReturn, new Notify_SGCheckVUPModuleDelegate(this.Notify_SGCheckVUPModule).Method.ReturnType);
        }

        [ICVAPIAttribute(109, MsgSyncType.SYNC)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode Notify_SGStartVUP(ClientType client, VpuType vpuVersion, String vupFile)
        {
            ICVApplication.AppLogger.Trace("");
            // Same arguments as Notify_SGCheckVUPModule minus the out parameter, so three entries
            // and only ApiReturn comes back.
            object[] param = { client, vpuVersion, vupFile };
            ICVAPIMessage message = CreateMessageData(param, new Notify_SGStartVUPDelegate(this.Notify_SGStartVUP).Method);
            ICVAPIResponse response = SMsg(message);
            return (ResultCode)APFW.Util.DataContractUtil.toObject(response.ApiReturn, new Notify_SGStartVUPDelegate(this.Notify_SGStartVUP).Method.ReturnType);
        }

        [ICVAPIAttribute(110, MsgSyncType.SYNC)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode Notify_SGGetSystemInfo(ClientType client, VpuType vpuVersion, out String[] param)
        {
            ICVApplication.AppLogger.Trace("");
            // Null placeholder for the out parameter before it is read into cParam.
            param = null;
            // Three entries: client, vpuVersion and the out placeholder.
            object[] cParam = { client, vpuVersion, param };
            ICVAPIMessage message = CreateMessageData(cParam, new Notify_SGGetSystemInfoDelegate(this.Notify_SGGetSystemInfo).Method);
            ICVAPIResponse response = SMsg(message);
            object[] cResponse1 = CreateResponseOutParam(response.ApiOutData, new Notify_SGGetSystemInfoDelegate(this.Notify_SGGetSystemInfo).Method);
            // The out array is taken from element 0 of the rebuilt out values.
            param = (String[])cResponse1[0];
            return (ResultCode)APFW.Util.DataContractUtil.toObject(response.ApiReturn, new Notify_SGGetSystemInfoDelegate(this.Notify_SGGetSystemInfo).Method.ReturnType);
        }

        [ICVAPIAttribute(111, MsgSyncType.SYNC)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode NotifyV25_SGGetSystemInfo(ClientType client, out String[] param)
        {
            ICVApplication.AppLogger.Trace("");
            // Unlike Notify_SGGetSystemInfo this signature has no VpuType argument, so cParam
            // holds just client and the placeholder.
            param = null;
            object[] cParam = { client, param };
            // A separate delegate type makes the MethodInfo name this method rather than
            // Notify_SGGetSystemInfo.
            ICVAPIMessage message = CreateMessageData(cParam, new NotifyV25_SGGetSystemInfoDelegate(this.NotifyV25_SGGetSystemInfo).Method);
            ICVAPIResponse response = SMsg(message);
            object[] cResponse1 = CreateResponseOutParam(response.ApiOutData, new NotifyV25_SGGetSystemInfoDelegate(this.NotifyV25_SGGetSystemInfo).Method);
            param = (String[])cResponse1[0];
            return (ResultCode)APFW.Util.DataContractUtil.toObject(response.ApiReturn, new NotifyV25_SGGetSystemInfoDelegate(this.NotifyV25_SGGetSystemInfo).Method.ReturnType);
        }

        [ICVAPIAttribute(112, MsgSyncType.SYNC)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode Notify_SGSambaVUP(ClientType client)
        {
            ICVApplication.AppLogger.Trace("");
            // Single-argument call with no out parameter; the reply carries only the ResultCode.
            object[] param = { client };
            ICVAPIMessage message = CreateMessageData(param, new Notify_SGSambaVUPDelegate(this.Notify_SGSambaVUP).Method);
            ICVAPIResponse response = SMsg(message);
            return (ResultCode)APFW.Util.DataContractUtil.toObject(response.ApiReturn, new Notify_SGSambaVUPDelegate(this.Notify_SGSambaVUP).Method.ReturnType);
        }

        [ICVAPIAttribute(113, MsgSyncType.SYNC)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode Notify_UINetLoadCopyPC(ClientType client)
        {
            ICVApplication.AppLogger.Trace("");
            // Same shape as Notify_UINetLoadAreaPC, just tied to this method's MethodInfo.
            object[] param = { client };
            ICVAPIMessage message = CreateMessageData(param, new Notify_UINetLoadCopyPCDelegate(this.Notify_UINetLoadCopyPC).Method);
            ICVAPIResponse response = SMsg(message);
            return (ResultCode)APFW.Util.DataContractUtil.toObject(response.ApiReturn, new Notify_UINetLoadCopyPCDelegate(this.Notify_UINetLoadCopyPC).Method.ReturnType);
        }

        [ICVAPIAttribute(114, MsgSyncType.SYNC)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode Notify_UINetLoadRGunPC(ClientType client)
        {
            ICVApplication.AppLogger.Trace("");
            // One boxed ClientType entry, matching the single parameter.
            object[] param = { client };
            ICVAPIMessage message = CreateMessageData(param, new Notify_UINetLoadRGunPCDelegate(this.Notify_UINetLoadRGunPC).Method);
            ICVAPIResponse response = SMsg(message);
            return (ResultCode)APFW.Util.DataContractUtil.toObject(response.ApiReturn, new Notify_UINetLoadRGunPCDelegate(this.Notify_UINetLoadRGunPC).Method.ReturnType);
        }

        [ICVAPIAttribute(115, MsgSyncType.SYNC)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode Notify_UINetLoadVUPPC(ClientType client, out String[] param)
        {
            ICVApplication.AppLogger.Trace("");
            // Null placeholder so the out parameter can be read into cParam.
            param = null;
            object[] cParam = { client, param };
            ICVAPIMessage message = CreateMessageData(cParam, new Notify_UINetLoadVUPPCDelegate(this.Notify_UINetLoadVUPPC).Method);
            ICVAPIResponse response = SMsg(message);

            // Out values are rebuilt from ApiOutData using this method's MethodInfo.
            object[] cResponse1 = CreateResponseOutParam(response.ApiOutData, new Notify_UINetLoadVUPPCDelegate(this.Notify_UINetLoadVUPPC).Method);
            // One out parameter, so element 0 replaces the null placeholder.
            param = (String[])cResponse1[0];

            return (ResultCode)APFW.Util.DataContractUtil.toObject(response.ApiReturn, new Notify_UINetLoadVUPPCDelegate(this.Notify_UINetLoadVUPPC).Method.ReturnType);
        }

        [ICVAPIAttribute(116, MsgSyncType.SYNC)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode Notify_UINetStartVUPPC(ClientType client, out String[] param)
        {
            ICVApplication.AppLogger.Trace("");
            // Assigned before use, as the out rules require, since the next line reads it.
            param = null;
            object[] cParam = { client, param };
            ICVAPIMessage message = CreateMessageData(cParam, new Notify_UINetStartVUPPCDelegate(this.Notify_UINetStartVUPPC).Method);
            ICVAPIResponse response = SMsg(message);

            // Same out-parameter path as Notify_UINetLoadVUPPC.
            object[] cResponse1 = CreateResponseOutParam(response.ApiOutData, new Notify_UINetStartVUPPCDelegate(this.Notify_UINetStartVUPPC).Method);
            param = (String[])cResponse1[0];

            return (ResultCode)APFW.Util.DataContractUtil.toObject(response.ApiReturn, new Notify_UINetStartVUPPCDelegate(this.Notify_UINetStartVUPPC).Method.ReturnType);
        }

        [ICVAPIAttribute(117, MsgSyncType.SYNC)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode Notify_UINetLoadOfficerPC(ClientType client)
        {
            ICVApplication.AppLogger.Trace("");
            // One entry for the one parameter; no out value is read back.
            object[] param = { client };
            ICVAPIMessage message = CreateMessageData(param, new Notify_UINetLoadOfficerPCDelegate(this.Notify_UINetLoadOfficerPC).Method);
            ICVAPIResponse response = SMsg(message);
            return (ResultCode)APFW.Util.DataContractUtil.toObject(response.ApiReturn, new Notify_UINetLoadOfficerPCDelegate(this.Notify_UINetLoadOfficerPC).Method.ReturnType);
        }

        [ICVAPIAttribute(118, MsgSyncType.SYNC)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode Notify_UINetLoadSourcePC(ClientType client)
        {
            ICVApplication.AppLogger.Trace("");
            // Same shape as Notify_UINetLoadOfficerPC, tied to this method's MethodInfo.
            object[] param = { client };
            ICVAPIMessage message = CreateMessageData(param, new Notify_UINetLoadSourcePCDelegate(this.Notify_UINetLoadSourcePC).Method);
            ICVAPIResponse response = SMsg(message);
            return (ResultCode)APFW.Util.DataContractUtil.toObject(response.ApiReturn, new Notify_UINetLoadSourcePCDelegate(this.Notify_UINetLoadSourcePC).Method.ReturnType);
        }

        [ICVAPIAttribute(119, MsgSyncType.SYNC)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode Notify_UINetLoadShiftPC(ClientType client)
        {
            ICVApplication.AppLogger.Trace("");
            // Single-parameter call; only ApiReturn is converted.
            object[] param = { client };
            ICVAPIMessage message = CreateMessageData(param, new Notify_UINetLoadShiftPCDelegate(this.Notify_UINetLoadShiftPC).Method);
            ICVAPIResponse response = SMsg(message);
            return (ResultCode)APFW.Util.DataContractUtil.toObject(response.ApiReturn, new Notify_UINetLoadShiftPCDelegate(this.Notify_UINetLoadShiftPC).Method.ReturnType);
        }

        [ICVAPIAttribute(120, MsgSyncType.SYNC)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode NotifyV25_xxUpdatedXML(ClientType client, String param, out String arg1)
        {
            ICVApplication.AppLogger.Trace("");
            // The placeholder is null here where Notify_SGExportLog uses string.Empty; in both,
            // the reply's value overwrites it.
            arg1 = null;
            // Three entries: client, the input string param and the out placeholder, in signature
            // order.
            object[] cParam = { client, param, arg1 };
            ICVAPIMessage message = CreateMessageData(cParam, new NotifyV25_xxUpdatedXMLDelegate(this.NotifyV25_xxUpdatedXML).Method);
            ICVAPIResponse response = SMsg(message);

            object[] cResponse1 = CreateResponseOutParam(response.ApiOutData, new NotifyV25_xxUpdatedXMLDelegate(this.NotifyV25_xxUpdatedXML).Method);
            // A reference cast to String, so a null from the reply is passed on as it is.
            arg1 = (String)cResponse1[0];

            return (ResultCode)APFW.Util.DataContractUtil.toObject(response.ApiReturn, new NotifyV25_xxUpdatedXMLDelegate(this.NotifyV25_xxUpdatedXML).Method.ReturnType);
        }

        [ICVAPIAttribute(121, MsgSyncType.SYNC)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode NotifyV25_xxUpdatedExtraConfig(ClientType client, String param)
        {
            ICVApplication.AppLogger.Trace("");
            // Two entries and no out parameter; the string param goes in as one element.
            object[] cParam = { client, param };
            ICVAPIMessage message = CreateMessageData(cParam, new NotifyV25_xxUpdatedExtraConfigDelegate(this.NotifyV25_xxUpdatedExtraConfig).Method);
            ICVAPIResponse response = SMsg(message);
            return (ResultCode)APFW.Util.DataContractUtil.toObject(response.ApiReturn, new NotifyV25_xxUpdatedExtraConfigDelegate(this.NotifyV25_xxUpdatedExtraConfig).Method.ReturnType);
        }

        [ICVAPIAttribute(122, MsgSyncType.SYNC)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode NotifyV25_xxFinishedRemoteUpdate(ClientType client, String param)
        {
            ICVApplication.AppLogger.Trace("");
            // Same layout as NotifyV25_xxUpdatedExtraConfig, told apart only by the MethodInfo
            // passed with it.
            object[] cParam = { client, param };
            ICVAPIMessage message = CreateMessageData(cParam, new NotifyV25_xxFinishedRemoteUpdateDelegate(this.NotifyV25_xxFinishedRemoteUpdate).Method);
            ICVAPIResponse response = SMsg(message);
            // As everywhere in this file, ApiReturn is converted using the declared return type,
            // here ResultCode, and then cast.
            return (ResultCode)APFW.Util.DataContractUtil.toObject(response.ApiReturn, new NotifyV25_xxFinishedRemoteUpdateDelegate(this.NotifyV25_xxFinishedRemoteUpdate).Method.ReturnType);
        }
    }
}
