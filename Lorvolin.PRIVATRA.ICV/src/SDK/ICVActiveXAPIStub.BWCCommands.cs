/*
 * Sends each call on this stub as a message and returns the result carried back in the response.
 * Every method takes the same path. It writes a trace log entry and gets its own MethodInfo
 * through a matching private delegate. It then packs its arguments into an object array in
 * parameter order and builds a message with CreateMessageData. It sends that message with SMsg and
 * converts the response's ApiReturn to the declared return type with DataContractUtil.toObject.
 * Methods with out parameters also unpack ApiOutData through CreateResponseOutParam. The ICVAPI
 * numbers in this file run from 185 to 211 with no gaps or repeats.
 */
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Util;
using Lorvolin.PRIVATRA.ICV.Authentication;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.Utility;

using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// ICVActiveXAPIクラス
    /// ICVActiveXAPIのメソッドをAPIスレッド（UIスレッド）側に非同期メッセージメッセージ送信するクラス
    /// </summary>
    public partial class ICVActiveXAPIStub : ICVAPISender, IICVActiveXAPI
    {
        #region IICVActiveXAPIに定義されているメソッド
        /// <summary>
        /// Reference example of the stub form used by every method below. The return value is
        /// whatever DataContractUtil.toObject produces for m.ReturnType, here ClassifyTagList,
        /// followed by a cast.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(185)]
        public ClassifyTagList BWCNet_GetClassifyTagList(string ipAddress)
        {
            // Every stub logs with an empty message on entry, so each forwarded call leaves one
            // trace record before any message is built.
            ICVApplication.AppLogger.Trace("");

            // Building a delegate from the method group selects the overload whose signature
            // matches the delegate, so .Method yields this very method's MethodInfo. Both
            // CreateMessageData and the return conversion depend on it, so the delegate signature
            // must stay identical to the method's.
            MethodInfo m = new BWCNet_GetClassifyTagListDelegate(BWCNet_GetClassifyTagList).Method;
            // Arguments go in declaration order. The array is positional, so reordering or
            // dropping an entry would pair values with the wrong parameters in the message.
            object[] prm = { ipAddress };
            ICVAPIMessage msg = CreateMessageData(prm, m);
            // SMsg returns the response, and ApiReturn is converted to m.ReturnType before the
            // cast. The cast succeeds only if toObject yields a ClassifyTagList or null.
            return (ClassifyTagList)(DataContractUtil.toObject(SMsg(msg).ApiReturn, m.ReturnType));
        }
        /// <summary>
        /// Lists the same parameter and return types as BWCNet_GetClassifyTagList; otherwise the
        /// delegate creation above does not compile.
        /// </summary>
        private delegate ClassifyTagList BWCNet_GetClassifyTagListDelegate(string ipAddress);

        /// <summary>
        /// Same form with three arguments. The bool return is unboxed, so a null result from
        /// toObject would make the cast throw rather than return false.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(186)]
        public bool NoiseReductionMode(string actXKey, int instance_id, int effectMode)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo m = new NoiseReductionModeDelegate(NoiseReductionMode).Method;
            // instance_id and effectMode are boxed as int and held as object, in the order
            // actXKey, instance_id, effectMode.
            object[] prm = { actXKey, instance_id, effectMode };
            ICVAPIMessage msg = CreateMessageData(prm, m);
            return (bool)(DataContractUtil.toObject(SMsg(msg).ApiReturn, m.ReturnType));
        }

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(187)]
        public bool MicBFAngle(string actXKey, int instance_id, double dAngleH, double dAngleV, int directionNo)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo m = new MicBFAngleDelegate(MicBFAngle).Method;
            // Five entries for five parameters. The two angles travel boxed as double; for
            // example, dAngleH 30.0 stays a double and is not narrowed here.
            object[] prm = { actXKey, instance_id, dAngleH, dAngleV, directionNo };
            ICVAPIMessage msg = CreateMessageData(prm, m);
            return (bool)(DataContractUtil.toObject(SMsg(msg).ApiReturn, m.ReturnType));
        }

        /// <summary>
        /// Void stub: SMsg is still called and its response captured, but no part of it is
        /// converted or returned to the caller.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(188)]
        public void VPUNet_SetLastConnectVPUType(VpuType lastVPUType)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo m = new VPUNet_SetLastConnectVPUTypeDelegate(VPUNet_SetLastConnectVPUType).Method;
            // The enum value is boxed as VpuType, so its type travels with it in the argument
            // array.
            object[] prm = { lastVPUType };
            ICVAPIMessage msg = CreateMessageData(prm, m);
            var responce = SMsg(msg);
        }

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(189)]
        public VpuType VPUNet_GetLastConnectVPUType()
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo m = new VPUNet_GetLastConnectVPUTypeDelegate(VPUNet_GetLastConnectVPUType).Method;
            // No parameters, so an empty array is sent, matching the method's parameter count of
            // zero.
            object[] prm = { };
            ICVAPIMessage msg = CreateMessageData(prm, m);
            return (VpuType)(DataContractUtil.toObject(SMsg(msg).ApiReturn, m.ReturnType));
        }

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(190)]
        public bool SetStreamFormat(string actXKey, int instance_id, int format)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo m = new SetStreamFormatDelegate(SetStreamFormat).Method;
            object[] prm = { actXKey, instance_id, format };
            ICVAPIMessage msg = CreateMessageData(prm, m);
            return (bool)(DataContractUtil.toObject(SMsg(msg).ApiReturn, m.ReturnType));
        }

        /// <summary>
        /// The only stub in this file whose ICVAPI attribute also passes MsgSyncType.INV; every
        /// other stub here gives just its number. The sending code itself is written the same way
        /// as the others.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(191, MsgSyncType.INV)]
        public void Request_VSDoFormatASync(ClientType client, string slot, bool quick, int timeoutSec)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo m = new Request_VSDoFormatASyncDelegate(Request_VSDoFormatASync).Method;
            // timeoutSec is forwarded as a plain int. This stub applies no timeout of its own
            // around SMsg.
            object[] prm = { client, slot, quick, timeoutSec };
            ICVAPIMessage msg = CreateMessageData(prm, m);
            var responce = SMsg(msg);
        }




        /// <summary>
        /// SetParams and VpuEvControl_SetParams send identically shaped arguments. They differ only
        /// in their ICVAPI numbers and in the MethodInfo handed to CreateMessageData.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(192)]
        public bool SetParams(string actXKey, List<SetParamData> aPrmList, bool boNoLog)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo m = new SetParamsDelegate(SetParams).Method;
            // The list goes into the array as one element, by reference, and is not expanded into
            // separate entries.
            object[] prm = { actXKey, aPrmList, boNoLog };
            ICVAPIMessage msg = CreateMessageData(prm, m);
            return (bool)(DataContractUtil.toObject(SMsg(msg).ApiReturn, m.ReturnType));
        }

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(193)]
        public bool VpuEvControl_SetParams(string actXKey, List<SetParamData> aPrmList, bool boNoLog)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo m = new VpuEvControl_SetParamsDelegate(VpuEvControl_SetParams).Method;
            object[] prm = { actXKey, aPrmList, boNoLog };
            ICVAPIMessage msg = CreateMessageData(prm, m);
            return (bool)(DataContractUtil.toObject(SMsg(msg).ApiReturn, m.ReturnType));
        }

        /// <summary>
        /// The conversion target comes from m.ReturnType. Changing the declared return type
        /// therefore changes how the response is converted, and the cast must be changed to match.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(194)]
        public BWCmk4ConfigData BWCNet_GetConfigData(string ipAddress)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo m = new BWCNet_GetConfigDataDelegate(BWCNet_GetConfigData).Method;
            object[] prm = { ipAddress };
            ICVAPIMessage msg = CreateMessageData(prm, m);
            return (BWCmk4ConfigData)(DataContractUtil.toObject(SMsg(msg).ApiReturn, m.ReturnType));
        }
        /// <summary>
        /// Must list the same parameter types as BWCNet_GetConfigData; otherwise the delegate
        /// creation above does not compile.
        /// </summary>
        private delegate BWCmk4ConfigData BWCNet_GetConfigDataDelegate(string ipAddress);

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(195)]
        public bool BWCNet_SendNotify(string[] notifyMsg)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo m = new BWCNet_SendNotifyDelegate(BWCNet_SendNotify).Method;
            // Inside an array initializer the string array becomes a single element of prm.
            // Assigning notifyMsg directly to prm would instead spread its strings across the
            // parameter positions.
            object[] prm = { notifyMsg };
            ICVAPIMessage msg = CreateMessageData(prm, m);
            return (bool)(DataContractUtil.toObject(SMsg(msg).ApiReturn, m.ReturnType));
        }

        /// <summary>
        /// Out-parameter stub: judgeStatus comes back through ApiOutData, while the method's own
        /// bool comes back through ApiReturn.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(196)]
        public bool JudgeNameIsDirectory(string actXKey, string aUrl, out bool judgeStatus)
        {
            ICVApplication.AppLogger.Trace("");

            // C# requires an out parameter to be assigned before it is read, and the array
            // initializer below reads it. The false placeholder also keeps prm aligned with the
            // three declared parameters.
            judgeStatus = false;
            MethodInfo m = new JudgeNameIsDirectoryDelegate(JudgeNameIsDirectory).Method;
            object[] prm = { actXKey, aUrl, judgeStatus };
            ICVAPIMessage msg = CreateMessageData(prm, m);
            ICVAPIResponse res = SMsg(msg);
            // The code reads index 0 for judgeStatus even though it is the third parameter. outPrm
            // therefore holds only the out values, in their declaration order.
            object[] outPrm = CreateResponseOutParam(res.ApiOutData, m);
            judgeStatus = (bool)outPrm[0];
            // res is kept in a local because both ApiOutData and ApiReturn are read from the same
            // response.
            return (bool)(DataContractUtil.toObject(res.ApiReturn, m.ReturnType));
        }

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(197)]
        public bool JudgeNameListIsDirectory(string actXKey, List<string> aUrlList, out List<bool> judgeStatusList)
        {
            ICVApplication.AppLogger.Trace("");

            // Null placeholder for the out list. The value at outPrm[0] replaces it once the
            // response is unpacked.
            judgeStatusList = null;
            MethodInfo m = new JudgeNameListIsDirectoryDelegate(JudgeNameListIsDirectory).Method;
            object[] prm = { actXKey, aUrlList, judgeStatusList };
            ICVAPIMessage msg = CreateMessageData(prm, m);
            ICVAPIResponse res = SMsg(msg);
            object[] outPrm = CreateResponseOutParam(res.ApiOutData, m);
            // A null in outPrm[0] passes this reference cast unchanged, so callers can receive a
            // null list.
            judgeStatusList = (List<bool>)outPrm[0];
            return (bool)(DataContractUtil.toObject(res.ApiReturn, m.ReturnType));
        }

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(198)]
        public bool JudgeFileIsExist(string actXKey, string aUrl, out bool judgeStatus)
        {
            ICVApplication.AppLogger.Trace("");

            // Same shape as JudgeNameIsDirectory: placeholder first, then one response supplies
            // both the out flag and the return value.
            judgeStatus = false;
            MethodInfo m = new JudgeFileIsExistDelegate(JudgeFileIsExist).Method;
            object[] prm = { actXKey, aUrl, judgeStatus };
            ICVAPIMessage msg = CreateMessageData(prm, m);
            ICVAPIResponse res = SMsg(msg);
            object[] outPrm = CreateResponseOutParam(res.ApiOutData, m);
            judgeStatus = (bool)outPrm[0];
            return (bool)(DataContractUtil.toObject(res.ApiReturn, m.ReturnType));
        }

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(199)]
        public bool JudgeFileListIsExist(string actXKey, List<string> aUrlList, out List<bool> judgeStatusList)
        {
            ICVApplication.AppLogger.Trace("");

            // The null placeholder keeps prm positional with three entries: actXKey, aUrlList,
            // judgeStatusList.
            judgeStatusList = null;
            MethodInfo m = new JudgeFileListIsExistDelegate(JudgeFileListIsExist).Method;
            object[] prm = { actXKey, aUrlList, judgeStatusList };
            ICVAPIMessage msg = CreateMessageData(prm, m);
            ICVAPIResponse res = SMsg(msg);
            object[] outPrm = CreateResponseOutParam(res.ApiOutData, m);
            judgeStatusList = (List<bool>)outPrm[0];
            return (bool)(DataContractUtil.toObject(res.ApiReturn, m.ReturnType));
        }

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(200)]
        public bool ReadXmlFromFile(string actXKey, string aUrl, out string xmlText)
        {
            ICVApplication.AppLogger.Trace("");

            // xmlText starts as null and becomes whatever string CreateResponseOutParam puts at
            // index 0.
            xmlText = null;
            MethodInfo m = new ReadXmlFromFileDelegate(ReadXmlFromFile).Method;
            object[] prm = { actXKey, aUrl, xmlText };
            ICVAPIMessage msg = CreateMessageData(prm, m);
            ICVAPIResponse res = SMsg(msg);
            object[] outPrm = CreateResponseOutParam(res.ApiOutData, m);
            xmlText = (string)outPrm[0];
            return (bool)(DataContractUtil.toObject(res.ApiReturn, m.ReturnType));
        }

        /// <summary>
        /// The stubs from here through BWCRequest_BWUploadProgress share one form: two or three
        /// by-value arguments in, and a ResultCode converted from ApiReturn out.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(201)]
        public ResultCode BWCNotify_SGSetSysDate(ClientType client, string strTime)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo m = new BWCNotify_SGSetSysDateDelegate(BWCNotify_SGSetSysDate).Method;
            object[] prm = { client, strTime };
            ICVAPIMessage msg = CreateMessageData(prm, m);

            return (ResultCode)(DataContractUtil.toObject(SMsg(msg).ApiReturn, m.ReturnType));
        }

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(202)]
        public ResultCode BWCNotify_xxFinishedRemoteUpdate(ClientType client, string param)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo m = new BWCNotify_xxFinishedRemoteUpdateDelegate(BWCNotify_xxFinishedRemoteUpdate).Method;
            object[] prm = { client, param };
            ICVAPIMessage msg = CreateMessageData(prm, m);

            return (ResultCode)(DataContractUtil.toObject(SMsg(msg).ApiReturn, m.ReturnType));
        }

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(203)]
        public ResultCode BWCRequest_VSDeleteRecData(ClientType client, string eventId)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo m = new BWCRequest_VSDeleteRecDataDelegate(BWCRequest_VSDeleteRecData).Method;
            object[] prm = { client, eventId };
            ICVAPIMessage msg = CreateMessageData(prm, m);

            return (ResultCode)(DataContractUtil.toObject(SMsg(msg).ApiReturn, m.ReturnType));
        }

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(204)]
        public ResultCode BWCRequest_BWSDFormat(ClientType client, bool boForce)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo m = new BWCRequest_BWSDFormatDelegate(BWCRequest_BWSDFormat).Method;
            object[] prm = { client, boForce };
            ICVAPIMessage msg = CreateMessageData(prm, m);

            return (ResultCode)(DataContractUtil.toObject(SMsg(msg).ApiReturn, m.ReturnType));
        }

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(205)]
        public ResultCode BWCRequest_BWUploadProgress(ClientType client, BWCmk4ProgressType type, int remain)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo m = new BWCRequest_BWUploadProgressDelegate(BWCRequest_BWUploadProgress).Method;
            // type and remain are boxed as BWCmk4ProgressType and int, placed after client in
            // declaration order.
            object[] prm = { client, type, remain };
            ICVAPIMessage msg = CreateMessageData(prm, m);

            return (ResultCode)(DataContractUtil.toObject(SMsg(msg).ApiReturn, m.ReturnType));
        }

        #endregion

        #region IICVActiveXAPIに未定義のメソッド


        /// <summary>
        /// The two timeout values and the log flag are forwarded unchanged as plain arguments; this
        /// stub does not wait on either timeout itself.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(206)]
        public bool BWCNet_PIAlive(int aTOmsBEF, int aTOmsAFT, bool noLog)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo m = new BWCNet_PIAliveDelegate(BWCNet_PIAlive).Method;
            object[] prm = { aTOmsBEF, aTOmsAFT, noLog };
            ICVAPIMessage msg = CreateMessageData(prm, m);
            return (bool)(DataContractUtil.toObject(SMsg(msg).ApiReturn, m.ReturnType));
        }
        private delegate bool BWCNet_PIAliveDelegate(int aTOmsBEF, int aTOmsAFT, bool noLog);

        //file system

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(207)]
        public string FsReadEx(string actXKey, int fd, int len, out int readLen)
        {
            ICVApplication.AppLogger.Trace("");

            // readLen is zeroed so prm can read it. The caller receives the value unpacked from
            // the response instead.
            readLen = 0;

            MethodInfo m = new FsReadExDelegate(FsReadEx).Method;
            object[] prm = { actXKey, fd, len, readLen };
            ICVAPIMessage msg = CreateMessageData(prm, m);
            ICVAPIResponse res = SMsg(msg);

            // outPrm[0] is unboxed to int for readLen, the only out parameter. The string return
            // is taken separately from ApiReturn.
            object[] outPrm = CreateResponseOutParam(res.ApiOutData, m);
            readLen = (int)outPrm[0];
            return (string)(DataContractUtil.toObject(res.ApiReturn, m.ReturnType));
        }

        /// <summary>
        /// Void stub: fd is forwarded as given, and the response is captured but not inspected.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(208)]
        public void FsCloseEx(string actXKey, int fd)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo m = new FsCloseExDelegate(FsCloseEx).Method;
            object[] prm = { actXKey, fd };
            ICVAPIMessage msg = CreateMessageData(prm, m);
            var response = SMsg(msg);
        }

        /// <summary>
        /// Returns the int converted from ApiReturn. The stub does not check it, so whatever number
        /// comes back reaches the caller unchanged.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(209)]
        public int BWCNet_FsOpen(string ipAddress, string eventName, string filename, int openflag, string carset)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo m = new BWCNet_FsOpenDelegate(BWCNet_FsOpen).Method;
            // Five entries in parameter order, with openflag as an int and carset as a string.
            object[] prm = { ipAddress, eventName, filename, openflag, carset };
            ICVAPIMessage msg = CreateMessageData(prm, m);
            return (int)(DataContractUtil.toObject(SMsg(msg).ApiReturn, m.ReturnType));
        }
        private delegate int BWCNet_FsOpenDelegate(string ipAddress, string eventName, string filename, int openflag, string carset);

        /// <summary>
        /// movement is int?. A null value boxes to a null reference in prm, while a value such as 3
        /// boxes to a plain int.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(210)]
        public bool SetCameraViewMode(string actXKey, string scrollKey, ViewAreaType viewMode, int? movement, Resolution resolution, bool executionFrag, bool viewExecutionFrag)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo m = new SetCameraViewModeDelegate(SetCameraViewMode).Method;
            object[] prm = { actXKey, scrollKey, viewMode, movement, resolution, executionFrag, viewExecutionFrag};
            ICVAPIMessage msg = CreateMessageData(prm, m);
            return (bool)(DataContractUtil.toObject(SMsg(msg).ApiReturn, m.ReturnType));
        }

        /// <summary>
        /// Two out parameters: outPrm holds them in declaration order, so index 0 is viewMode and
        /// index 1 is movement.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")] 
        [ICVAPI(211)]
        public bool GetCameraViewMode(bool main, out ViewAreaType viewMode, out int movement)
        {
            ICVApplication.AppLogger.Trace("");

            // The placeholders Normal and 0 satisfy definite assignment before prm reads them.
            // Both are overwritten from the response, so the caller never sees them.
            viewMode = ViewAreaType.Normal;
            movement = 0;
            MethodInfo m = new GetCameraViewModeDelegate(GetCameraViewMode).Method;
            object[] prm = { main, viewMode, movement };
            ICVAPIMessage msg = CreateMessageData(prm, m);
            ICVAPIResponse res = SMsg(msg);
            object[] outPrm = CreateResponseOutParam(res.ApiOutData, m);
            viewMode = (ViewAreaType)outPrm[0];
            // Unboxing to int requires outPrm[1] to be a boxed int; a null there would throw.
            movement = (int)outPrm[1];
            return (bool)(DataContractUtil.toObject(res.ApiReturn, m.ReturnType));
        }
        #endregion

        /// <summary>
        /// Private delegate types whose signatures mirror methods of the same names. A stub gets
        /// its own MethodInfo by creating one of these from its method group, so each signature
        /// must stay in step with its method.
        /// </summary>
        private delegate bool AddMetaListDelegate(string actXKey, int idNo, string url, string charset);
        private delegate bool AddPlayListDelegate(string actXKey, int instance_id, int file_no, string file_path, string file_start);
        private delegate bool AddPlayListMP4Delegate(string actXKey, int instance_id, int file_no, string file_path, string file_start);
        private delegate int AddPlayModuleDelegate(string actXKey, int source_type, int channel);
        private delegate int AddVideoWindowDelegate(string actXKey, int id, long hwnd, int width, int height, int left, int top);
        private delegate VPUNetConnectRetCD BWCNet_ConnectDelegate(string ipAddress, IoTAuthInfoCFG authInfo);
        private delegate bool BWCNet_DisconnectDelegate();
        private delegate bool BWCNet_DownloadBookMarkFileDelegate(string ipAddress, string eventName, string filename);
        private delegate string[] BWCNet_GetFileListDelegate(string ipAddress);
        private delegate BWCScanInfo BWCNet_GetSearchResultDelegate(bool boNoLog);
        private delegate BWCStreamSetting BWCNet_GetStreamSettingDelegate(string ipAddress);
        private delegate BWCTimeSetting BWCNet_GetTimeSettingDelegate(string ipAddress);
        private delegate bool BWCNet_IsAliveBWCDelegate();
    }
}
