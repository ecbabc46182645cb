/*
 * Forwards each call of the interface as a message: every method takes its own reflected
 * MethodInfo, packs its arguments into an object array in parameter order, builds an ICVAPIMessage
 * with CreateMessageData and hands it to SMsg. Methods with a result convert the response's
 * ApiReturn back to their declared return type through DataContractUtil.toObject. Methods with an
 * out parameter also rebuild it from ApiOutData through CreateResponseOutParam. The ICVAPI
 * attribute pairs each method with a number, 339 to 361 here, one per method, and a MsgSyncType.
 * The same MethodInfo, which exposes those attributes, is passed both when the message is built
 * and when the answer is decoded.
 */
using System;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Util;
using System.Reflection;
using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.Authentication;
using Lorvolin.PRIVATRA.ICV.FESDK;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    public partial class ICVFEBaseControllerAPIStub : ICVAPISender, IICVFEBaseControllerAPI
    {
        /// <summary>
        /// UDE車載機モード設定を取得します。
        /// </summary>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(339, MsgSyncType.ASYNC)]
        public ResultCode VpuControl_ConfigIF_GetUDEModeInfo(out UDEModeInfo info)
        {
            // Every stub traces with an empty message, so this call itself writes none of the
            // argument values.
            ICVApplication.AppLogger.Trace("");
            // An out parameter must be definitely assigned before it can be read into the argument
            // array below, so it is set to null first. The slot therefore always travels as null,
            // and the real value comes only from the response.
            info = null;
            // For an ordinary method GetCurrentMethod yields a MethodInfo, so the as-cast gives a
            // non-null value. Its ReturnType, ResultCode here, steers the conversion of the answer
            // at the end.
            MethodInfo mthBase = MethodBase.GetCurrentMethod() as MethodInfo;
            // Arguments are packed in declaration order with out slots included, so the array
            // matches the parameter list one to one. Here that is a single element holding null.
            object[] argsParam = (new Object[] { info });
            ICVAPIMessage mdShare = CreateMessageData(argsParam, mthBase);

            // The response is read only after SMsg returns. The out values are taken from
            // ApiOutData and the return value from ApiReturn, both decoded against the same
            // mthBase.
            ICVAPIResponse apiResponse = SMsg(mdShare);

            // The out values are rebuilt with the same MethodInfo that built the request, so
            // request and response refer to one parameter list.
            object[] outParams = CreateResponseOutParam(apiResponse.ApiOutData, mthBase);
            // An explicit reference cast: a decoded value of another type throws
            // InvalidCastException, while null passes through and leaves info null.
            info = ((UDEModeInfo)outParams[0]);
            // toObject is asked for mthBase.ReturnType and the result is then cast. The ResultCode
            // type is therefore fixed by the method signature; the cast only restates it.
            return ((ResultCode)(DataContractUtil.toObject(apiResponse.ApiReturn, mthBase.ReturnType)));
        }

        /// <summary>
        /// UDE車載機モード設定をセットします。
        /// </summary>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(340, MsgSyncType.ASYNC)]
        public ResultCode VpuControl_ConfigIF_SetUDEModeInfo(UDEModeInfo info)
        {
            // There is no out parameter, so ApiOutData is never read and only ApiReturn is
            // decoded. info is packed exactly as given, and a null info is not checked here.
            ICVApplication.AppLogger.Trace("");
            MethodInfo mthBase = MethodBase.GetCurrentMethod() as MethodInfo;
            object[] argsParam = (new Object[] { info });
            ICVAPIMessage mdShare = CreateMessageData(argsParam, mthBase);

            ICVAPIResponse apiResponse = SMsg(mdShare);

            return ((ResultCode)(DataContractUtil.toObject(apiResponse.ApiReturn, mthBase.ReturnType)));
        }

        /// <summary>
        /// UDE車載機モードが有効かどうかを返します。
        /// </summary>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(341, MsgSyncType.ASYNC)]
        public ResultCode VpuControl_ConfigIF_SetModeUDE(bool mode)
        {
            // The bool is boxed into the argument array, and true and false are sent alike; the
            // stub applies no rule to the value.
            ICVApplication.AppLogger.Trace("");
            MethodInfo mthBase = MethodBase.GetCurrentMethod() as MethodInfo;
            object[] argsParam = (new Object[] { mode });
            ICVAPIMessage mdShare = CreateMessageData(argsParam, mthBase);

            ICVAPIResponse apiResponse = SMsg(mdShare);

            return ((ResultCode)(DataContractUtil.toObject(apiResponse.ApiReturn, mthBase.ReturnType)));
        }

        /// <summary>
        /// SSD情報を取得します。
        /// </summary>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(342, MsgSyncType.ASYNC)]
        public ResultCode VpuControl_ConfigIF_GetSSDInfo(out SSDInfo ssdInfo)
        {
            ICVApplication.AppLogger.Trace("");
            // Same sequence as VpuControl_ConfigIF_GetUDEModeInfo: a null out slot, the send, then
            // element 0 of the decoded out values cast to SSDInfo.
            ssdInfo = null;
            MethodInfo mthBase = MethodBase.GetCurrentMethod() as MethodInfo;
            object[] argsParam = (new Object[] { ssdInfo });
            ICVAPIMessage mdShare = CreateMessageData(argsParam, mthBase);

            ICVAPIResponse apiResponse = SMsg(mdShare);

            object[] outParams = CreateResponseOutParam(apiResponse.ApiOutData, mthBase);
            ssdInfo = ((SSDInfo)outParams[0]);
            return ((ResultCode)(DataContractUtil.toObject(apiResponse.ApiReturn, mthBase.ReturnType)));
        }

        /// <summary>
        /// SSD情報を書き込みます。
        /// </summary>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(343, MsgSyncType.ASYNC)]
        public ResultCode VpuControl_ConfigIF_SetSSDInfo(SSDInfo ssdInfo)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mthBase = MethodBase.GetCurrentMethod() as MethodInfo;
            // Mirrors VpuControl_ConfigIF_SetUDEModeInfo with an SSDInfo argument; only the
            // returned ResultCode comes back.
            object[] argsParam = (new Object[] { ssdInfo });
            ICVAPIMessage mdShare = CreateMessageData(argsParam, mthBase);

            ICVAPIResponse apiResponse = SMsg(mdShare);

            return ((ResultCode)(DataContractUtil.toObject(apiResponse.ApiReturn, mthBase.ReturnType)));
        }

        /// <summary>
        /// VPU17ペアリングを解除します
        /// </summary>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(344, MsgSyncType.ASYNC)]
        public ResultCode VpuControl_ClearParing()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mthBase = MethodBase.GetCurrentMethod() as MethodInfo;
            // The array is empty because the method has no parameters. A message is still built,
            // and the call is identified only through its MethodInfo.
            object[] argsParam = (new Object[] { });
            ICVAPIMessage mdShare = CreateMessageData(argsParam, mthBase);

            ICVAPIResponse apiResponse = SMsg(mdShare);

            return ((ResultCode)(DataContractUtil.toObject(apiResponse.ApiReturn, mthBase.ReturnType)));
        }

        /// <summary>
        /// VPU情報を取得します
        /// </summary>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(345, MsgSyncType.ASYNC)]
        public ResultCode VpuControl_GetBWCNetworkInfo(out BWCNetworkList bwcNetworkList)
        {
            ICVApplication.AppLogger.Trace("");
            // Cleared to null for the same definite-assignment reason as the other out parameters,
            // so the request carries no list.
            bwcNetworkList = null;
            MethodInfo mthBase = MethodBase.GetCurrentMethod() as MethodInfo;
            object[] argsParam = (new Object[] { bwcNetworkList });
            ICVAPIMessage mdShare = CreateMessageData(argsParam, mthBase);

            ICVAPIResponse apiResponse = SMsg(mdShare);

            object[] outParams = CreateResponseOutParam(apiResponse.ApiOutData, mthBase);
            // bwcNetworkList ends as whatever element 0 decodes to, cast to BWCNetworkList.
            bwcNetworkList = ((BWCNetworkList)outParams[0]);
            return ((ResultCode)(DataContractUtil.toObject(apiResponse.ApiReturn, mthBase.ReturnType)));
        }

        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(346, MsgSyncType.ASYNC)]
        public string IDef_Get_WLAN2SSID2()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mthBase = MethodBase.GetCurrentMethod() as MethodInfo;
            object[] argsParam = (new Object[] { });
            ICVAPIMessage mdShare = CreateMessageData(argsParam, mthBase);

            ICVAPIResponse apiResponse = SMsg(mdShare);

            // The return type is string, so toObject is asked for a string. A null result passes
            // the reference cast and is returned as null without error.
            return ((string)(DataContractUtil.toObject(apiResponse.ApiReturn, mthBase.ReturnType)));
        }

        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(347, MsgSyncType.ASYNC)]
        public string IDef_Get_WLAN2KEY2()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mthBase = MethodBase.GetCurrentMethod() as MethodInfo;
            object[] argsParam = (new Object[] { });
            ICVAPIMessage mdShare = CreateMessageData(argsParam, mthBase);

            ICVAPIResponse apiResponse = SMsg(mdShare);

            // Same path as IDef_Get_WLAN2SSID2: the converted string goes straight to the caller
            // with no processing.
            return ((string)(DataContractUtil.toObject(apiResponse.ApiReturn, mthBase.ReturnType)));
        }

        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(348, MsgSyncType.ASYNC)]
        public int IDef_Get_FullFormatSec()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mthBase = MethodBase.GetCurrentMethod() as MethodInfo;
            object[] argsParam = (new Object[] { });
            ICVAPIMessage mdShare = CreateMessageData(argsParam, mthBase);

            ICVAPIResponse apiResponse = SMsg(mdShare);

            // (int) on an object is an unboxing, so the converted value must be a boxed int. A
            // null result would throw NullReferenceException rather than give 0.
            return ((int)(DataContractUtil.toObject(apiResponse.ApiReturn, mthBase.ReturnType)));
        }

        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(349, MsgSyncType.ASYNC)]
        public int IDef_Get_FullFormatTimeoutSec()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mthBase = MethodBase.GetCurrentMethod() as MethodInfo;
            object[] argsParam = (new Object[] { });
            ICVAPIMessage mdShare = CreateMessageData(argsParam, mthBase);

            ICVAPIResponse apiResponse = SMsg(mdShare);

            // The same unboxing rule as IDef_Get_FullFormatSec applies: only a boxed int converts
            // without an exception.
            return ((int)(DataContractUtil.toObject(apiResponse.ApiReturn, mthBase.ReturnType)));
        }

        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(350, MsgSyncType.SYNC)]
        public void BwcControl_PutBesIPAddressFromConnectedVPU(string aIPStart, string aIPEnd)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mthBase = MethodBase.GetCurrentMethod() as MethodInfo;
            // The two strings are packed start first, then end. Neither is parsed or checked here,
            // so any text, null included, is sent.
            object[] argsParam = (new Object[] { aIPStart, aIPEnd });
            ICVAPIMessage mdShare = CreateMessageData(argsParam, mthBase);

            // The ICVAPIResponse from SMsg is discarded. With a void return there is nothing to
            // convert, and no ApiReturn reaches the caller. This method and ReStartChildProcess
            // are the two tagged SYNC in this file.
            SMsg(mdShare);

        }

        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(351, MsgSyncType.ASYNC)]
        public BWCUpSvcStatus CanStartUploadByBWCUploadService(string serial)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mthBase = MethodBase.GetCurrentMethod() as MethodInfo;
            // serial is packed as is, with no check for null or empty text.
            object[] argsParam = (new Object[] { serial });
            ICVAPIMessage mdShare = CreateMessageData(argsParam, mthBase);

            ICVAPIResponse apiResponse = SMsg(mdShare);

            // Decoded through the same toObject path as ResultCode, so the enum or class type
            // comes from mthBase.ReturnType and the cast only matches it.
            return ((BWCUpSvcStatus)(DataContractUtil.toObject(apiResponse.ApiReturn, mthBase.ReturnType)));
        }
        /// <summary>
        /// 設定データを取得します
        /// </summary>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(352, MsgSyncType.ASYNC)]
        public ResultCode BwcControl_GetConfigData(string aIpAddress, out BWCmk4ConfigData cfgData)
        {
            ICVApplication.AppLogger.Trace("");
            cfgData = null;
            MethodInfo mthBase = MethodBase.GetCurrentMethod() as MethodInfo;
            // There are two slots in parameter order: aIpAddress first, then the null cfgData
            // slot, which is cleared for definite assignment like the others.
            object[] argsParam = (new Object[] { aIpAddress, cfgData });
            ICVAPIMessage mdShare = CreateMessageData(argsParam, mthBase);

            ICVAPIResponse apiResponse = SMsg(mdShare);

            object[] outParams = CreateResponseOutParam(apiResponse.ApiOutData, mthBase);
            // Index 0 is used although cfgData is the second argument. The cast therefore relies
            // on the out values coming back apart from the inputs, with this method's single out
            // value first.
            cfgData = ((BWCmk4ConfigData)outParams[0]);
            return ((ResultCode)(DataContractUtil.toObject(apiResponse.ApiReturn, mthBase.ReturnType)));
        }

        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(353, MsgSyncType.SYNC)]
        public void ReStartChildProcess()
        {
            ICVApplication.AppLogger.Trace("");
            // Uses the same steps as the other stubs, only with different local names.
            MethodInfo mthvoid = MethodBase.GetCurrentMethod() as MethodInfo;
            object[] argsvoidParam = (new Object[] { });
            ICVAPIMessage mdvoidShare = CreateMessageData(argsvoidParam, mthvoid);

            // Nothing from the response is read, so this call has no result to report.
            SMsg(mdvoidShare);
        }

        /// <summary>
        /// SSL情報を取得します。
        /// </summary>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(354, MsgSyncType.ASYNC)]
        public ResultCode VpuControl_ConfigIF_GetSSLInfo(out SSLInfo sslInfo)
        {
            ICVApplication.AppLogger.Trace("");
            // Same pattern as VpuControl_ConfigIF_GetSSDInfo, with SSLInfo as the sole out value
            // taken from element 0.
            sslInfo = null;
            MethodInfo mthBase = MethodBase.GetCurrentMethod() as MethodInfo;
            object[] argsParam = (new Object[] { sslInfo });
            ICVAPIMessage mdShare = CreateMessageData(argsParam, mthBase);

            ICVAPIResponse apiResponse = SMsg(mdShare);

            object[] outParams = CreateResponseOutParam(apiResponse.ApiOutData, mthBase);
            sslInfo = ((SSLInfo)outParams[0]);
            return ((ResultCode)(DataContractUtil.toObject(apiResponse.ApiReturn, mthBase.ReturnType)));
        }

        /// <summary>
        /// SSL情報を書き込みます。
        /// </summary>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(355, MsgSyncType.ASYNC)]
        public ResultCode VpuControl_ConfigIF_SetSSLInfo(SSLInfo sslInfo)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mthBase = MethodBase.GetCurrentMethod() as MethodInfo;
            // Mirrors VpuControl_ConfigIF_SetSSDInfo: sslInfo is boxed into a one-element array
            // unchanged, and only ApiReturn is decoded.
            object[] argsParam = (new Object[] { sslInfo });
            ICVAPIMessage mdShare = CreateMessageData(argsParam, mthBase);

            ICVAPIResponse apiResponse = SMsg(mdShare);

            return ((ResultCode)(DataContractUtil.toObject(apiResponse.ApiReturn, mthBase.ReturnType)));
        }

        /// <summary>
        /// Wi-Fi VCF41P が認証不能な対応のとき、trueを返却
        /// </summary>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(356, MsgSyncType.ASYNC)]
        public bool IDef_Get_WV_VCF41PIsAvailable()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mthBase = MethodBase.GetCurrentMethod() as MethodInfo;
            object[] argsParam = (new Object[] { });
            ICVAPIMessage mdShare = CreateMessageData(argsParam, mthBase);

            ICVAPIResponse apiResponse = SMsg(mdShare);

            // (bool) unboxes the converted object, so a null or non-bool value throws instead of
            // being read as false.
            return ((bool)(DataContractUtil.toObject(apiResponse.ApiReturn, mthBase.ReturnType)));
        }

        /// <summary>
        /// VPU17がVPU v40 (VPU17.18.20)であるか
        /// </summary>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(357, MsgSyncType.ASYNC)]
        public bool VpuControl_IsVpuVer40_20()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mthBase = MethodBase.GetCurrentMethod() as MethodInfo;
            object[] argsParam = (new Object[] { });
            ICVAPIMessage mdShare = CreateMessageData(argsParam, mthBase);

            ICVAPIResponse apiResponse = SMsg(mdShare);

            // Follows the same bool unboxing rule as IDef_Get_WV_VCF41PIsAvailable. The answer is
            // whatever the response decodes to, with no local version comparison.
            return ((bool)(DataContractUtil.toObject(apiResponse.ApiReturn, mthBase.ReturnType)));
        }

        /// <summary>
        /// UDEモードアップロード中である場合、操作をロックする。
        /// </summary>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(358, MsgSyncType.ASYNC)]
        public ResultCode VpuControl_UILockUDEUpload()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mthBase = MethodBase.GetCurrentMethod() as MethodInfo;
            // No arguments are sent, so the outcome is known only through the returned ResultCode.
            object[] argsParam = (new Object[] { });
            ICVAPIMessage mdShare = CreateMessageData(argsParam, mthBase);

            ICVAPIResponse apiResponse = SMsg(mdShare);

            return ((ResultCode)(DataContractUtil.toObject(apiResponse.ApiReturn, mthBase.ReturnType)));
        }

        /// <summary>
        /// UDEモードアップロード中の場合、アップロードをキャンセルする。：VPUUI側からのキャンセル
        /// </summary>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(359, MsgSyncType.ASYNC)]
        public ResultCode VpuControl_UIUnlockUDEUpload()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mthBase = MethodBase.GetCurrentMethod() as MethodInfo;
            // Same shape as VpuControl_UILockUDEUpload: an empty argument array and a ResultCode
            // decoded from ApiReturn.
            object[] argsParam = (new Object[] { });
            ICVAPIMessage mdShare = CreateMessageData(argsParam, mthBase);

            ICVAPIResponse apiResponse = SMsg(mdShare);

            return ((ResultCode)(DataContractUtil.toObject(apiResponse.ApiReturn, mthBase.ReturnType)));
        }

        /// <summary>
        /// アーカイブモードの詳細モードを設定します。
        /// </summary>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(360, MsgSyncType.ASYNC)]
        public void VpuControl_SetArchiveModeDetail(ArchiveDetailMode archiveDetailMode)
        {
            ICVApplication.AppLogger.Trace("");
            // A void method tagged ASYNC, unlike the two SYNC void methods in this file. The
            // archiveDetailMode value is boxed into the array and the response is dropped.
            MethodInfo mthvoid = MethodBase.GetCurrentMethod() as MethodInfo;
            object[] argsvoidParam = (new Object[] { archiveDetailMode });
            ICVAPIMessage mdvoidShare = CreateMessageData(argsvoidParam, mthvoid);

            SMsg(mdvoidShare);
        }

        /// <summary>
        /// UDEモードアップロード中である場合、スキップした扱いにしてアップロード終了させる。
        /// </summary>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(361, MsgSyncType.ASYNC)]
        public void VpuControl_UIUnlockUDEUploadSkip()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mthvoid = MethodBase.GetCurrentMethod() as MethodInfo;
            object[] argsvoidParam = (new Object[] { });
            // An empty argument array and no result: once SMsg returns, the caller gets nothing
            // back from this call.
            ICVAPIMessage mdvoidShare = CreateMessageData(argsvoidParam, mthvoid);

            SMsg(mdvoidShare);
        }

        /// <summary>
        /// Private delegate types, sorted by name, whose signatures copy API methods of the class,
        /// out parameters included. For example, BwcControl_GetConfigDataDelegate has exactly the
        /// parameters and ResultCode return type of BwcControl_GetConfigData, and
        /// IDef_Get_FullFormatSecDelegate returns int like IDef_Get_FullFormatSec.
        /// </summary>
        private delegate ResultCode BwcControl_BWAuthAdminIdDelegate(string adminId, string adminPw);
        private delegate ResultCode BwcControl_BWAuthOfficerIdDelegate(string officerId, string officerPw);
        private delegate ResultCode BwcControl_BWGetBatteryInfoDelegate(out string[] responseData);
        private delegate ResultCode BwcControl_BWGetCardInfoDelegate(out string[] responseData);
        private delegate ResultCode BwcControl_BWGetHardInfoDelegate(out string[] responseData);
        private delegate ResultCode BwcControl_BWGetSetting_LoginOfficerDelegate(out string[] loginOfficerInfo);
        private delegate ResultCode BwcControl_BWSetFieldInfoDelegate(string field1, string field2, string field3, string field4, string field5);
        private delegate ResultCode BwcControl_BWSetOfficerInfoDelegate(string officerID, string password, string firstName, string middleName, string lastName);
        /// <summary>
        /// Return types vary across the list: ResultCode, VPUNetConnectRetCD, bool, int, long,
        /// string, string[], void and settings classes, each matching the same-named method's
        /// declared type.
        /// </summary>
        private delegate VPUNetConnectRetCD BwcControl_ConnectDelegate(string ipAddress, IoTAuthInfoCFG authInfo);
        private delegate bool BwcControl_DisconnectDelegate();
        private delegate ClassifyTagList BwcControl_GetClassifyTagListDelegate(string ipAddress);
        private delegate ResultCode BwcControl_GetConfigDataDelegate(string aIpAddress, out BWCmk4ConfigData cfgData);
        private delegate string[] BwcControl_GetFileListDelegate(string ipAddress);
        private delegate BWCStreamSetting BwcControl_GetStreamSettingDelegate(string ipAddress);
        private delegate BWCTimeSetting BwcControl_GetTimeSettingDelegate(string ipAddress);
        private delegate bool BwcControl_IsAliveBWCDelegate();
        private delegate void BwcControl_PutBesIPAddressFromConnectedVPUDelegate(string aIPStart, string aIPEnd);
        private delegate void BwcControl_RegisterAuthDelegate(IoTAuthInfoCFG authInfo);
        private delegate void BwcControl_ScanBroadCastAsyncDelegate(IoTAuthInfoCFG authInfo);
        private delegate void BwcControl_ScanBroadCastCancelDelegate();
        private delegate BWCUpSvcStatus CanStartUploadByBWCUploadServiceDelegate(string serial);
        /// <summary>
        /// Has two out int parameters and no return value, so both handles would come back only
        /// through out arguments.
        /// </summary>
        private delegate void GetWindowHandleDelegate(out int mainHandle, out int subHandle);
        private delegate void HideWindowDelegate(int handleId);
        private delegate bool IDef_Get_AudioButtonDisableModeDelegate();
        private delegate string IDef_Get_BESConnectRetryCountDelegate();
        private delegate string IDef_Get_BESConnectTimeoutDelegate();
        private delegate string IDef_Get_Classify_MaxCountDelegate();
        private delegate int IDef_Get_ConnectRetryIntervalDelegate();
        private delegate string IDef_Get_DHCPServer1IPDelegate();
        private delegate string IDef_Get_DHCPServer1SubnetmaskDelegate();
        private delegate string IDef_Get_DHCPServer2IPDelegate();
        private delegate string IDef_Get_DHCPServer2SubnetmaskDelegate();
        private delegate string IDef_Get_DHCPServer3IPDelegate();
        private delegate string IDef_Get_DHCPServer3SubnetmaskDelegate();
        private delegate string IDef_Get_DHCPServer4IPDelegate();
        private delegate string IDef_Get_DHCPServer4SubnetmaskDelegate();
        private delegate string IDef_Get_DHCPServerOffIPDelegate();
        private delegate string IDef_Get_DHCPServerOffSubnetmaskDelegate();
        private delegate int IDef_Get_DVDBurnModeDelegate();
        private delegate string IDef_Get_DVDBurnPathDelegate();
        private delegate bool IDef_Get_ExportOperationDelegate();
        private delegate int IDef_Get_FullFormatSecDelegate();
        private delegate int IDef_Get_FullFormatTimeoutSecDelegate();
        private delegate long IDef_Get_SupportMajorVersionDelegate();
        private delegate long IDef_Get_SupportMinorVersionDelegate();
        private delegate string IDef_Get_SynchronizeTimeWithTimeZoneDelegate();
        private delegate string IDef_Get_TransIntervalDelegate();
        private delegate string IDef_Get_WLAN2BondingDefaultDelegate();
        private delegate string IDef_Get_WLAN2CountryDefaultDelegate();
        private delegate string IDef_Get_WLAN2DHCPServer1IPDelegate();
        private delegate string IDef_Get_WLAN2DHCPServer1SubnetmaskDelegate();
        private delegate string IDef_Get_WLAN2DHCPServer2IPDelegate();
        private delegate string IDef_Get_WLAN2DHCPServer2SubnetmaskDelegate();
        private delegate string IDef_Get_WLAN2DHCPServer3IPDelegate();
        private delegate string IDef_Get_WLAN2DHCPServer3SubnetmaskDelegate();
        private delegate string IDef_Get_WLAN2DHCPServer4IPDelegate();
        private delegate string IDef_Get_WLAN2DHCPServer4SubnetmaskDelegate();
        private delegate string IDef_Get_WLAN2DHCPServerOffIPDelegate();
        private delegate string IDef_Get_WLAN2DHCPServerOffSubnetmaskDelegate();
        /// <summary>
        /// Matches IDef_Get_WLAN2KEY2: no parameters and a string result.
        /// </summary>
        private delegate string IDef_Get_WLAN2KEY2Delegate();
        private delegate string IDef_Get_WLAN2KEYDelegate();
        /// <summary>
        /// Matches IDef_Get_WLAN2SSID2 in the same way: no parameters and a string result.
        /// </summary>
        private delegate string IDef_Get_WLAN2SSID2Delegate();
        private delegate string IDef_Get_WLAN2SSIDDelegate();
        /// <summary>
        /// Returns bool like IDef_Get_WV_VCF41PIsAvailable, whose result is unboxed from the
        /// converted response.
        /// </summary>
        private delegate bool IDef_Get_WV_VCF41PIsAvailableDelegate();
        private delegate bool LMem_Get_ArchiveOperationView_audio1OutputDelegate();
        private delegate bool LMem_Get_ArchiveOperationView_audio2OutputDelegate();
    }
}
