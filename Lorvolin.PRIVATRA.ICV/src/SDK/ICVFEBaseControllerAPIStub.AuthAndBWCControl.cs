/*
 * Forwards calls across a message boundary instead of running them here. Each public method
 * implements an interface member in the same way. It captures its own MethodInfo through a
 * delegate cast, packs its arguments into an object array, builds a message with CreateMessageData
 * and passes it to SMsg. Methods with a return value rebuild it from the reply's ApiReturn using
 * the captured return type. Methods with out parameters rebuild those from ApiOutData through
 * CreateResponseOutParam, and void methods drop the reply. Nothing in this part of the class keeps
 * state between calls, so no call depends on another having been made first.
 */
using System.Collections.Generic;
using System.Reflection;

using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Util;
using Lorvolin.PRIVATRA.ICV.Authentication;
using Lorvolin.PRIVATRA.ICV.FESDK;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// IICVFEBaseControllerAPIのスタブクラス
    /// </summary>
    public partial class ICVFEBaseControllerAPIStub : ICVAPISender, IICVFEBaseControllerAPI
    {
        #region パプリックメソッド

        #region Authen
        /// <summary>
        /// [Sync] 認証情報のDB登録APIです
        /// </summary>
        /// <param name="authInfo">認証情報(IoT認証で使用する情報が格納されたDTO)</param>
        /// <returns>
        /// SUCCESS
        /// FAIL
        /// AuthInfoCFGがnullだった
        /// Security_Swのhandleがnullだった
        /// IoT認証のUpdateに失敗した
        /// </returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(308)]
        public ResultCode RegistAuthInfo(IoTAuthInfoCFG authInfo)
        {
            // Every stub starts by tracing with an empty text, so the log shows the entry into the
            // stub but none of its arguments.
            ICVApplication.AppLogger.Trace("");
            // Turning the method group into RegistAuthInfoDelegate and reading Method yields the
            // MethodInfo of this very method. The delegate type also fixes which overload is
            // meant, so if the parameter list changes without the delegate type following, this
            // line stops compiling.
            MethodInfo mInfo = ((RegistAuthInfoDelegate)RegistAuthInfo).Method;
            // Arguments go in declaration order, one slot per parameter of mInfo. A null authInfo
            // is not rejected here; it simply becomes a null element of the array.
            object[] mInput = new object[] { authInfo };
            var message = CreateMessageData(mInput, mInfo);
            // mInfo.ReturnType is ResultCode, so toObject is asked to rebuild that type from the
            // reply's ApiReturn, and the cast restores the static type for the caller.
            return (ResultCode)DataContractUtil.toObject(SMsg(message).ApiReturn, mInfo.ReturnType);
        }

        /// <summary>
        /// [Sync] 認証情報のON/OFFを切り替えるAPIです
        /// </summary>
        /// <param name="authInfo">認証情報(IoT認証で使用する情報が格納されたDTO)</param>
        /// <returns>
        /// SUCCESS
        /// FAIL
        /// AuthInfoCFGがnullだった
        /// Security_Swのhandleがnullだった
        /// IoT認証の認証周期のセットに失敗した
        /// IoT認証の最大試行回数のセットに失敗した
        /// </returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(309)]
        public ResultCode SetAuthInfo(IoTAuthInfoCFG authInfo)
        {
            ICVApplication.AppLogger.Trace("");
            // Differs from RegistAuthInfo only in the delegate type and method group. When copying
            // this body for a new API, change both, or the message will carry the MethodInfo of
            // the method that was copied.
            MethodInfo mInfo = ((SetAuthInfoDelegate)SetAuthInfo).Method;
            object[] mInput = new object[] { authInfo };
            var message = CreateMessageData(mInput, mInfo);
            // The result comes back the same way as in RegistAuthInfo, so both methods report
            // through the same ResultCode conversion.
            return (ResultCode)DataContractUtil.toObject(SMsg(message).ApiReturn, mInfo.ReturnType);
        }
        #endregion

        #region BWC
        /// <summary>
        /// [Sync] BWCと接続するために必要な情報を保持
        /// </summary>
        /// <param name="info">BWCと接続するために必要な情報が格納されたクラス</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(310)]
        public void StealthApplication_SetBWCConnectInfo(BWCConnectInfo info)
        {
            ICVApplication.AppLogger.Trace("");
            // The pattern from here on is the same for setters: a delegate cast to get mInfo, then
            // the argument list.
            MethodInfo mInfo = ((StealthApplication_SetBWCConnectInfoDelegate)StealthApplication_SetBWCConnectInfo).Method;
            object[] mInput = new object[] { info };
            var message = CreateMessageData(mInput, mInfo);
            // The reply is not examined. A void method has nothing to convert, so whatever
            // ApiReturn or ApiOutData the reply carries is discarded.
            SMsg(message);
            return;
        }

        /// <summary>
        /// [Sync] BWCの視野角を計算するために必要な情報を保持
        /// </summary>
        /// <param name="info">BWCの視野角を計算するために必要な情報が格納されたクラス</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(311)]
        public void StealthApplication_SetBWCInfo(BWCInfo4FE info)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mInfo = ((StealthApplication_SetBWCInfoDelegate)StealthApplication_SetBWCInfo).Method;
            // The info object is placed in the array as-is; nothing is copied or checked before
            // the message is built.
            object[] mInput = new object[] { info };
            var message = CreateMessageData(mInput, mInfo);
            // The caller gets no sign of the outcome. Only an exception thrown by SMsg would reach
            // it, since there is no try block here.
            SMsg(message);
            return;
        }

        /// <summary>
        /// [Sync] BWCの視野角を変化させるための情報を保持
        /// </summary>
        /// <param name="bfAngle">倍率変化による視野角変化表</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(312)]
        public void StealthApplication_SetBFAngle(List<BFAngle> bfAngle)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mInfo = ((StealthApplication_SetBFAngleDelegate)StealthApplication_SetBFAngle).Method;
            // The whole list is a single element, so the array has length one however many BFAngle
            // entries it holds. An empty or null list is forwarded unchanged.
            object[] mInput = new object[] { bfAngle };
            var message = CreateMessageData(mInput, mInfo);
            SMsg(message);
            return;
        }

        /// <summary>
        /// [Sync] QRコードの表示桁数定義を保持
        /// </summary>
        /// <param name="qrCodeSize">QRコードの表示桁数</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(313)]
        public void StealthApplication_SetQRCodeSize(QRCodeSize qrCodeSize)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mInfo = ((StealthApplication_SetQRCodeSizeDelegate)StealthApplication_SetQRCodeSize).Method;
            object[] mInput = new object[] { qrCodeSize };
            var message = CreateMessageData(mInput, mInfo);
            // Like the other setters, this returns once SMsg returns and reports nothing back.
            SMsg(message);
            return;
        }

        /// <summary>
        /// [Sync] PiScanのタイムアウト[s]を保持
        /// </summary>
        /// <param name="piScanTimeout">PiScanのタイムアウト[s]</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(314)]
        public void StealthApplication_SetPIScanTimeout(int piScanTimeout)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mInfo = ((StealthApplication_SetPIScanTimeoutDelegate)StealthApplication_SetPIScanTimeout).Method;
            // The int is boxed into the object array. The summary gives the unit as seconds, and
            // no range check is made, so zero or negative values are forwarded as given.
            object[] mInput = new object[] { piScanTimeout };
            var message = CreateMessageData(mInput, mInfo);
            SMsg(message);
            return;
        }

        /// <summary>
        /// [Async] BWCを探索するBroadCastを発行する
        /// </summary>
        /// <param name="authInfo">認証情報(IoT認証で使用する情報が格納されたDTO)</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(315, MsgSyncType.ASYNC)]
        public void BwcControl_ScanBroadCastAsync(IoTAuthInfoCFG authInfo)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mInfo = ((BwcControl_ScanBroadCastAsyncDelegate)BwcControl_ScanBroadCastAsync).Method;
            object[] mInput = new object[] { authInfo };
            var message = CreateMessageData(mInput, mInfo);
            // The attribute marks this method MsgSyncType.ASYNC, yet the body matches the
            // synchronous setters line for line. Nothing here waits for or reports the broadcast's
            // result.
            SMsg(message);
            return;
        }

        /// <summary>
        /// <para>[Async] BwcControl_ScanBroadCastAsyncで発行したBroadCastをキャンセルする</para>
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(316, MsgSyncType.ASYNC)]
        public void BwcControl_ScanBroadCastCancel()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mInfo = ((BwcControl_ScanBroadCastCancelDelegate)BwcControl_ScanBroadCastCancel).Method;
            // An empty array rather than null, so the argument count is zero and matches the
            // parameterless mInfo.
            object[] mInput = new object[] { };
            var message = CreateMessageData(mInput, mInfo);
            SMsg(message);
            return;
        }

        /// <summary>
        /// <para>[Sync] BWC認証に必要なパスワード取得するAPI</para>
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(317, MsgSyncType.SYNC)]
        public void BwcControl_RegisterAuth(IoTAuthInfoCFG authInfo)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mInfo = ((BwcControl_RegisterAuthDelegate)BwcControl_RegisterAuth).Method;
            object[] mInput = new object[] { authInfo };
            var message = CreateMessageData(mInput, mInfo);
            // Marked SYNC in its attribute but declared void, so the reply is dropped just as for
            // the setters and no value reaches the caller.
            SMsg(message);
            return;
        }

        /// <summary>
        /// <para>[Sync] BWCと接続するAPI</para>
        /// </summary>
        /// <param name="ipAddress">BWCのIPアドレス</param>
        /// <returns>VPU4000[接続/切断]返り値</returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(318, MsgSyncType.SYNC)]
        public VPUNetConnectRetCD BwcControl_Connect(string ipAddress, IoTAuthInfoCFG authInfo)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mInfo = ((BwcControl_ConnectDelegate)BwcControl_Connect).Method;
            // Two arguments, ipAddress then authInfo, in the order the signature declares them;
            // swapping them would misalign the array with mInfo's parameters.
            object[] mInput = new object[] { ipAddress, authInfo };
            var message = CreateMessageData(mInput, mInfo);
            // VPUNetConnectRetCD is rebuilt from ApiReturn with the return type recorded in mInfo,
            // then cast for the caller.
            return (VPUNetConnectRetCD)DataContractUtil.toObject(SMsg(message).ApiReturn, mInfo.ReturnType);
        }

        /// <summary>
        /// <para>[Sync] BWCとの接続を切断するAPI</para>
        /// </summary>
        /// <returns>切断成否</returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(319, MsgSyncType.SYNC)]
        public bool BwcControl_Disconnect()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mInfo = ((BwcControl_DisconnectDelegate)BwcControl_Disconnect).Method;
            object[] mInput = new object[] { };
            var message = CreateMessageData(mInput, mInfo);
            // The result is unboxed to bool. If toObject yields null, the unboxing throws
            // NullReferenceException rather than returning false.
            return (bool)DataContractUtil.toObject(SMsg(message).ApiReturn, mInfo.ReturnType);
        }

        /// <summary>
        /// <para>[Sync] BWCの接続状態を返却する</para>
        /// </summary>
        /// <returns>接続成否</returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(320, MsgSyncType.SYNC)]
        public bool BwcControl_IsAliveBWC()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mInfo = ((BwcControl_IsAliveBWCDelegate)BwcControl_IsAliveBWC).Method;
            object[] mInput = new object[] { };
            var message = CreateMessageData(mInput, mInfo);
            // Uses the same unboxing as BwcControl_Disconnect, so ApiReturn must convert to a real
            // true or false for this to return at all.
            return (bool)DataContractUtil.toObject(SMsg(message).ApiReturn, mInfo.ReturnType);
        }

        /// <summary>
        /// <para>[Sync] BWCからファイル名(フルパス)のリストを取得するAPI</para>
        /// </summary>
        /// <param name="ipAddress"> BWCのIPアドレス </param>
        /// <returns> フルパスのファイル名のリスト </returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(321, MsgSyncType.SYNC)]
        public string[] BwcControl_GetFileList(string ipAddress)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mInfo = ((BwcControl_GetFileListDelegate)BwcControl_GetFileList).Method;
            object[] mInput = new object[] { ipAddress };
            var message = CreateMessageData(mInput, mInfo);
            // Casting to string[] is a reference cast, so a null conversion reaches the caller as
            // null, not as an empty array. Callers should check before iterating.
            return (string[])DataContractUtil.toObject(SMsg(message).ApiReturn, mInfo.ReturnType);
        }

        /// <summary>
        /// <para>[Sync] BWCのストリーム設定を取得するAPI</para>
        /// </summary>
        /// <param name="ipAddress"> BWCのIPアドレス </param>
        /// <returns> BWCのストリーム設定 </returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(322, MsgSyncType.SYNC)]
        public BWCStreamSetting BwcControl_GetStreamSetting(string ipAddress)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mInfo = ((BwcControl_GetStreamSettingDelegate)BwcControl_GetStreamSetting).Method;
            // ipAddress is passed along without any check, so an empty or malformed address goes
            // into the message as given.
            object[] mInput = new object[] { ipAddress };
            var message = CreateMessageData(mInput, mInfo);
            // Unlike the bool methods, a null result here passes through the reference cast
            // instead of throwing.
            return (BWCStreamSetting)DataContractUtil.toObject(SMsg(message).ApiReturn, mInfo.ReturnType);
        }

        /// <summary>
        /// <para>[Sync] BWCの時刻情報を取得するAPI</para>
        /// </summary>
        /// <param name="ipAddress"> BWCのIPアドレス </param>
        /// <returns> BWCの時刻情報 </returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(323, MsgSyncType.SYNC)]
        public BWCTimeSetting BwcControl_GetTimeSetting(string ipAddress)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mInfo = ((BwcControl_GetTimeSettingDelegate)BwcControl_GetTimeSetting).Method;
            object[] mInput = new object[] { ipAddress };
            var message = CreateMessageData(mInput, mInfo);
            // Same shape as BwcControl_GetStreamSetting; only the delegate and the target type
            // differ.
            return (BWCTimeSetting)DataContractUtil.toObject(SMsg(message).ApiReturn, mInfo.ReturnType);
        }

        /// <summary>
        /// <para>[Sync] BWCの分類タグ情報を取得するAPI</para>
        /// </summary>
        /// <param name="ipAddress"> BWCを決めるためのIPアドレス </param>
        /// <returns> 分類タグ情報 </returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(324, MsgSyncType.SYNC)]
        public ClassifyTagList BwcControl_GetClassifyTagList(string ipAddress)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mInfo = ((BwcControl_GetClassifyTagListDelegate)BwcControl_GetClassifyTagList).Method;
            object[] mInput = new object[] { ipAddress };
            var message = CreateMessageData(mInput, mInfo);
            // The ClassifyTagList returned is whatever toObject produces for mInfo.ReturnType from
            // the reply.
            return (ClassifyTagList)DataContractUtil.toObject(SMsg(message).ApiReturn, mInfo.ReturnType);
        }

        /// <summary>
        /// <para>[Sync] オフィサー認証を行うAPI</para>
        /// </summary>
        /// <param name="officerId"> オフィサーのOfficerId </param>
        /// <param name="officerPw"> オフィサーのPassword </param>
        /// <returns> オフィサー情報取得結果 </returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(325, MsgSyncType.SYNC)]
        public ResultCode BwcControl_BWAuthOfficerId(string officerId, string officerPw)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mInfo = ((BwcControl_BWAuthOfficerIdDelegate)BwcControl_BWAuthOfficerId).Method;
            // Id and password enter the message in that order as plain string elements; the stub
            // does nothing else with them.
            object[] mInput = new object[] { officerId, officerPw };
            var message = CreateMessageData(mInput, mInfo);
            return (ResultCode)DataContractUtil.toObject(SMsg(message).ApiReturn, mInfo.ReturnType);
        }

        /// <summary>
        /// <para>[Sync] 管理者認証を行うAPI</para>
        /// </summary>
        /// <param name="adminId"> 管理者のOfficerId </param>
        /// <param name="adminPw"> 管理者のPassword </param>
        /// <returns> 管理者認証取得結果 </returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(326, MsgSyncType.SYNC)]
        public ResultCode BwcControl_BWAuthAdminId(string adminId, string adminPw)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mInfo = ((BwcControl_BWAuthAdminIdDelegate)BwcControl_BWAuthAdminId).Method;
            // Mirrors BwcControl_BWAuthOfficerId with the admin pair, keeping the same
            // id-then-password order.
            object[] mInput = new object[] { adminId, adminPw };
            var message = CreateMessageData(mInput, mInfo);
            return (ResultCode)DataContractUtil.toObject(SMsg(message).ApiReturn, mInfo.ReturnType);
        }

        /// <summary>
        /// <para>[Sync] カード情報を取得するAPI</para>
        /// </summary>
        /// <param name="responseData"> カード情報 </param>
        /// <returns> カード情報取得結果 </returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(327, MsgSyncType.SYNC)]
        public ResultCode BwcControl_BWGetCardInfo(out string[] responseData)
        {
            ICVApplication.AppLogger.Trace("");
            // An out parameter must be assigned before it can be read, so it is set to null first.
            // That null then fills the parameter's slot in mInput, and the array still has one
            // entry per parameter.
            responseData = null;
            MethodInfo mInfo = ((BwcControl_BWGetCardInfoDelegate)BwcControl_BWGetCardInfo).Method;
            object[] mInput = new object[] { responseData };
            var message = CreateMessageData(mInput, mInfo);
            // The reply is kept in a local because both ApiOutData and ApiReturn are read from it;
            // calling SMsg twice would send the request twice.
            var ret = SMsg(message);
            // CreateResponseOutParam rebuilds the out values from ApiOutData using mInfo. Index 0
            // is read because responseData is the only parameter.
            var outparams = CreateResponseOutParam(ret.ApiOutData, mInfo);
            // A null in slot 0 leaves responseData null. This assignment happens before the return
            // value is converted, so it is already set when that conversion runs.
            responseData = (string[])outparams[0];
            return (ResultCode)DataContractUtil.toObject(ret.ApiReturn, mInfo.ReturnType);
        }

        /// <summary>
        /// <para>[Sync] バッテリー残量を取得するAPI</para>
        /// </summary>
        /// <param name="responseData"> バッテリー残量 </param>
        /// <returns> バッテリー残量取得結果 </returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(328, MsgSyncType.SYNC)]
        public ResultCode BwcControl_BWGetBatteryInfo(out string[] responseData)
        {
            ICVApplication.AppLogger.Trace("");
            responseData = null;
            MethodInfo mInfo = ((BwcControl_BWGetBatteryInfoDelegate)BwcControl_BWGetBatteryInfo).Method;
            object[] mInput = new object[] { responseData };
            var message = CreateMessageData(mInput, mInfo);
            // Same flow as BwcControl_BWGetCardInfo: one send, then the out value and the result
            // code are both taken from the same reply.
            var ret = SMsg(message);
            var outparams = CreateResponseOutParam(ret.ApiOutData, mInfo);
            responseData = (string[])outparams[0];
            return (ResultCode)DataContractUtil.toObject(ret.ApiReturn, mInfo.ReturnType);
        }

        /// <summary>
        /// <para>[Sync] ストレージ･バッテリー温度情報を保持したDATSファイルを作成するコマンドを出力する</para>
        /// </summary>
        /// <param name="responseData"> ストレージ･バッテリー温度情報 </param>
        /// <returns> ストレージ･バッテリー温度情報取得結果 </returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(329, MsgSyncType.SYNC)]
        public ResultCode BwcControl_BWGetHardInfo(out string[] responseData)
        {
            ICVApplication.AppLogger.Trace("");
            responseData = null;
            MethodInfo mInfo = ((BwcControl_BWGetHardInfoDelegate)BwcControl_BWGetHardInfo).Method;
            object[] mInput = new object[] { responseData };
            var message = CreateMessageData(mInput, mInfo);
            var ret = SMsg(message);
            var outparams = CreateResponseOutParam(ret.ApiOutData, mInfo);
            // The out array and the ResultCode are separate. Callers should look at the code
            // before trusting the contents of responseData.
            responseData = (string[])outparams[0];
            return (ResultCode)DataContractUtil.toObject(ret.ApiReturn, mInfo.ReturnType);
        }

        /// <summary>
        /// <para>[Sync] 警察官情報を登録を行うAPI</para>
        /// </summary>
        /// <returns> 登録結果 </returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(330, MsgSyncType.SYNC)]
        public ResultCode BwcControl_BWSetOfficerInfo(string officerID, string password, string firstName, string middleName, string lastName)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mInfo = ((BwcControl_BWSetOfficerInfoDelegate)BwcControl_BWSetOfficerInfo).Method;
            // All five strings are sent in signature order. None is checked for null or empty, so
            // a missing middleName, for example, is forwarded as null.
            object[] mInput = new object[] { officerID, password, firstName, middleName, lastName };
            var message = CreateMessageData(mInput, mInfo);
            return (ResultCode)DataContractUtil.toObject(SMsg(message).ApiReturn, mInfo.ReturnType);
        }

        /// <summary>
        /// <para>[Sync] 分類タグ情報を登録を行うAPI</para>
        /// </summary>
        /// <returns> 登録結果 </returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(331, MsgSyncType.SYNC)]
        public ResultCode BwcControl_BWSetFieldInfo(string field1, string field2, string field3, string field4, string field5)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mInfo = ((BwcControl_BWSetFieldInfoDelegate)BwcControl_BWSetFieldInfo).Method;
            // field1 through field5 keep their positions in the array, matching the five
            // parameters of mInfo in order.
            object[] mInput = new object[] { field1, field2, field3, field4, field5 };
            var message = CreateMessageData(mInput, mInfo);
            return (ResultCode)DataContractUtil.toObject(SMsg(message).ApiReturn, mInfo.ReturnType);
        }

        /// <summary>
        /// <para>[Sync] ログオン警察官情報を取得するAPI</para>
        /// </summary>
        /// <param name="loginOfficerInfo"> ログオン警察官情報 </param>
        /// <returns> ログオン警察官情報取得結果 </returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(332, MsgSyncType.SYNC)]
        public ResultCode BwcControl_BWGetSetting_LoginOfficer(out string[] loginOfficerInfo)
        {
            ICVApplication.AppLogger.Trace("");
            // Assigned null first for the same reason as in the other out-parameter stubs: the
            // language requires it before loginOfficerInfo can be put into mInput.
            loginOfficerInfo = null;
            MethodInfo mInfo = ((BwcControl_BWGetSetting_LoginOfficerDelegate)BwcControl_BWGetSetting_LoginOfficer).Method;
            object[] mInput = new object[] { loginOfficerInfo };
            var message = CreateMessageData(mInput, mInfo);
            var ret = SMsg(message);
            var outparams = CreateResponseOutParam(ret.ApiOutData, mInfo);
            // Slot 0 of the rebuilt out values becomes loginOfficerInfo; the reply's ApiReturn
            // then supplies the result code.
            loginOfficerInfo = (string[])outparams[0];
            return (ResultCode)DataContractUtil.toObject(ret.ApiReturn, mInfo.ReturnType);
        }

        /// <summary>
        /// <para>[Sync] BWCのVersion情報を取得するメソッド</para>
        /// </summary>
        /// <param name="BWCVersion"> BWCのVersion情報 </param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(333)]
        public void StealthApplication_GetBWCVersion(out string BWCVersion)
        {
            ICVApplication.AppLogger.Trace("");
            BWCVersion = null;
            MethodInfo mInfo = ((StealthApplication_GetBWCVersionDelegate)StealthApplication_GetBWCVersion).Method;
            object[] mInput = new object[] { BWCVersion };
            var message = CreateMessageData(mInput, mInfo);
            // The reply is still kept, because this void method gets its only result through the
            // out parameter.
            var ret = SMsg(message);
            var outparams = CreateResponseOutParam(ret.ApiOutData, mInfo);
            // ApiReturn is never read here. The cast to string leaves a null out value as null, so
            // callers can get null back with no error.
            BWCVersion = (string)outparams[0];
            return;
        }
        #endregion

        #region LMemMgr
        /// <summary>
        /// [Sync] APフレームワーク内にて保存していた値をContainerを用いてセットする
        /// </summary>
        /// <param name="dtCntnr">Container</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(334)]
        public void LMem_Set_DataContainer(LastMemoryData_DataContainer dtCntnr)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mInfo = ((LMem_Set_DataContainerDelegate)LMem_Set_DataContainer).Method;
            // The container is sent whole as one argument; the stub does not look inside it.
            object[] mInput = new object[] { dtCntnr };
            var message = CreateMessageData(mInput, mInfo);
            SMsg(message);
            return;
        }

        /// <summary>
        /// [Sync] APフレームワーク内にて保存していた値をContainerを用いてセットする
        /// </summary>
        /// <param name="arcOpeView">ArcOpeView</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(335)]
        public void LMem_Set_ArcOpeView(LastMemoryData_ArcOpeView arcOpeView)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mInfo = ((LMem_Set_ArcOpeViewDelegate)LMem_Set_ArcOpeView).Method;
            object[] mInput = new object[] { arcOpeView };
            var message = CreateMessageData(mInput, mInfo);
            // Same setter flow as LMem_Set_DataContainer, differing only in the argument type
            // carried in mInfo.
            SMsg(message);
            return;
        }

        /// <summary>
        /// [Sync] APフレームワーク内にて保存していた値をContainerを用いてセットする
        /// </summary>
        /// <param name="bwcArcOpeView">BwcArcOpeView</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(336)]
        public void LMem_Set_BWCArcOpeView(LastMemoryData_BWCArcOpeView bwcArcOpeView)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mInfo = ((LMem_Set_BWCArcOpeViewDelegate)LMem_Set_BWCArcOpeView).Method;
            object[] mInput = new object[] { bwcArcOpeView };
            var message = CreateMessageData(mInput, mInfo);
            // The reply is discarded, as for the other LMem setters, so nothing confirms the value
            // was stored.
            SMsg(message);
            return;
        }
        #endregion

        /// <summary>
        /// [Sync] BWCのView品質を設定するメソッド
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(337)]
        public void StealthApplication_SetViewQuality()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mInfo = ((StealthApplication_SetViewQualityDelegate)StealthApplication_SetViewQuality).Method;
            // No arguments, so the message carries only the method identity from mInfo.
            object[] mInput = new object[] { };
            var message = CreateMessageData(mInput, mInfo);
            SMsg(message);
            return;
        }

        /// <summary>
        /// [Sync] VPU4000の検出
        /// </summary>
        /// <returns>VPU4000検出か否か</returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(338)]
        public bool VpuControl_IsVpu4000()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mInfo = ((VpuControl_IsVpu4000Delegate)VpuControl_IsVpu4000).Method;
            object[] mInput = new object[] { };
            var message = CreateMessageData(mInput, mInfo);
            // The result is unboxed to bool as in BwcControl_IsAliveBWC, so a null conversion
            // throws instead of meaning false.
            return (bool)DataContractUtil.toObject(SMsg(message).ApiReturn, mInfo.ReturnType);
        }
        #endregion
    }
}
