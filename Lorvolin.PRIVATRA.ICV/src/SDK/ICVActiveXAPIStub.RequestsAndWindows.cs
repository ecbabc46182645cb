/*
 * Forwards each of these API calls as a message instead of doing the work locally. Every method
 * gets its own MethodInfo from a delegate bound to itself and packs its arguments into an object
 * array in parameter order. It passes both to CreateMessageData and hands the resulting
 * ICVAPIMessage to SMsg, which returns a reply. Return values are rebuilt from the reply's
 * ApiReturn through DataContractUtil.toObject, using the method's ReturnType, and out parameters
 * come from its ApiOutData through CreateResponseOutParam. Each method carries a distinct ICVAPI
 * number, from 123 to 152.
 */
using System.Net.Sockets;
using System.Xml.Serialization;

using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Util;
using Lorvolin.PRIVATRA.ICV.FESDK;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// ICVActiveXAPIのメソッドスタブ
    /// </summary>
    public partial class ICVActiveXAPIStub : ICVAPISender, IICVActiveXAPI
    {
        /// <summary>
        /// 入力した日時で時計合わせを行う
        /// </summary>
        /// <param name="strTime">日時</param>
        /// <returns>実行結果</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(123)]
        public ResultCode NotifyV25_SGSetSysDate(ClientType client, string strTime)
        {
            // The trace call has an empty message, and every stub traces its entry the same way
            // before it builds its request.
            ICVApplication.AppLogger.Trace("");
            // Creating a delegate over this very method is how its MethodInfo is obtained. The
            // delegate type must match the signature exactly, so any change to the parameters must
            // be repeated in NotifyV25_SGSetSysDateDelegate, or this line no longer compiles.
            var method = new NotifyV25_SGSetSysDateDelegate(this.NotifyV25_SGSetSysDate).Method;
            // Arguments are boxed into the array in the order the method declares them, so the
            // array lines up with the parameter list of the MethodInfo passed alongside it.
            object[] param = { client, strTime };
            // CreateMessageData receives only the values and the MethodInfo, so everything that
            // identifies this call has to come from those two.
            ICVAPIMessage msg = CreateMessageData(param, method);
            var res = this.SMsg(msg);
            // toObject returns object, which is unboxed to ResultCode. The same MethodInfo
            // supplies the target type, so the conversion follows the declared return type. A null
            // converted value would make this unboxing cast throw NullReferenceException.
            return (ResultCode)DataContractUtil.toObject(res.ApiReturn, method.ReturnType);
        }

        /// <summary>
        /// NetworkInfoを取得
        /// </summary>
        /// <param name="response">返却値</param>
        /// <param name="response2">返却値</param>
        /// <returns>実行結果</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(124)]
        public ResultCode NotifyV25_NWGetNetworkInfo(ClientType client, out string[] response, out string[] response2)
        {
            ICVApplication.AppLogger.Trace("");
            // C# requires out parameters to be assigned before they are read, and both are read
            // into the argument array below, so they start as null.
            response = null; response2 = null;
            var method = new NotifyV25_NWGetNetworkInfoDelegate(this.NotifyV25_NWGetNetworkInfo).Method;
            // The null out values still take slots, so the array has one entry for every
            // parameter: three here, with client first.
            object[] param = { client, response, response2 };
            ICVAPIMessage msg = CreateMessageData(param, method);
            var res = this.SMsg(msg);
            // CreateResponseOutParam turns ApiOutData into an array that holds only the out
            // values, indexed from zero in the order the out parameters are declared.
            var resObj = this.CreateResponseOutParam(res.ApiOutData, method);
            // Index 0 is response and index 1 is response2, although they sit at positions 1 and 2
            // of the argument array, because client has no entry here. A null entry casts to a
            // null array, while an entry of another type throws InvalidCastException.
            response = (string[])resObj[0];
            response2 = (string[])resObj[1];
            // The result code and the out data come from two different parts of the same reply,
            // ApiReturn and ApiOutData, so both are read from the single res value.
            return (ResultCode)DataContractUtil.toObject(res.ApiReturn, method.ReturnType);
        }

        /// <summary>
        /// NetworkExtraInfoを取得
        /// </summary>
        /// <param name="response">返却値</param>
        /// <returns>実行結果</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(125)]
        public ResultCode NotifyV25_NWGetNetworkExtraInfo(ClientType client, out string[] response)
        {
            ICVApplication.AppLogger.Trace("");
            // Assigned before it is read into the array below, as the language requires for out
            // parameters.
            response = null;
            var method = new NotifyV25_NWGetNetworkExtraInfoDelegate(this.NotifyV25_NWGetNetworkExtraInfo).Method;
            // Two entries: client, then the null placeholder for the out parameter.
            object[] param = { client, response };
            ICVAPIMessage msg = CreateMessageData(param, method);
            var res = this.SMsg(msg);
            var resObj = this.CreateResponseOutParam(res.ApiOutData, method);
            // There is only one out parameter, so resObj[0] is response.
            response = (string[])resObj[0];
            return (ResultCode)DataContractUtil.toObject(res.ApiReturn, method.ReturnType);
        }

        /// <summary>
        /// 日時情報を取得する
        /// </summary>
        /// <param name="param">param[0]：日時</param>
        /// <returns>実行結果</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(126)]
        public ResultCode NotifyV25_SGGetSysDate(ClientType client, out string[] param)
        {
            ICVApplication.AppLogger.Trace("");
            param = null;
            var method = new NotifyV25_SGGetSysDateDelegate(this.NotifyV25_SGGetSysDate).Method;
            // The array is called param2 because param already names the out parameter. It still
            // holds client first and the null out value second.
            object[] param2 = { client, param };
            ICVAPIMessage msg = CreateMessageData(param2, method);
            var res = this.SMsg(msg);
            var resObj = this.CreateResponseOutParam(res.ApiOutData, method);
            // resObj[0] is the out parameter param, the method's only out value.
            param = (string[])resObj[0];
            return (ResultCode)DataContractUtil.toObject(res.ApiReturn, method.ReturnType);
        }

        /// <summary>
        /// カメラユニットの更新を開始する
        /// </summary>
        /// <param name="clientType">接続元</param>
        /// <param name="ResClientType">DL元</param>
        /// <returns>実行結果</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(127)]
        public ResultCode NotifyV25_SGStartCAMVUP(ClientType client, string clientType, out string ResClientType)
        {
            ICVApplication.AppLogger.Trace("");
            // Unlike the other stubs, this out value is seeded with "FE" instead of null, and that
            // string is what goes into the request's third slot. On a normal return it is replaced
            // by resObj[0].
            ResClientType = "FE";
            var method = new NotifyV25_SGStartCAMVUPDelegate(this.NotifyV25_SGStartCAMVUP).Method;
            // clientType is an ordinary input string and ResClientType is the out value. Both are
            // sent after client, in declaration order.
            object[] param = { client, clientType, ResClientType };
            ICVAPIMessage msg = CreateMessageData(param, method);
            var res = this.SMsg(msg);
            var resObj = this.CreateResponseOutParam(res.ApiOutData, method);
            // The only out value comes back at index 0, even though ResClientType is the third
            // argument.
            ResClientType = (string)resObj[0];
            return (ResultCode)DataContractUtil.toObject(res.ApiReturn, method.ReturnType);
        }

        /// <summary>
        /// データ消去要求
        /// </summary>
        /// <returns></returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(128)]
        public ResultCode Request_VSDeleteRecData(ClientType client, VpuType vpuVersion, string file)
        {
            ICVApplication.AppLogger.Trace("");
            var method = new Request_VSDeleteRecDataDelegate(this.Request_VSDeleteRecData).Method;
            // Three values are sent: client, vpuVersion and file. RequestV25_VSDeleteRecData
            // further down sends only client and file, under ICVAPI number 133 instead of 128.
            object[] param = { client, vpuVersion, file };
            ICVAPIMessage msg = CreateMessageData(param, method);
            var res = this.SMsg(msg);
            // There are no out parameters, so ApiOutData is never read; only ApiReturn matters.
            return (ResultCode)DataContractUtil.toObject(res.ApiReturn, method.ReturnType);
        }

        /// <summary>
        /// 記録ファイル ファイル復旧要求キャンセル
        /// </summary>
        /// <returns></returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(129)]
        public ResultCode Request_VSCancelToRecover(ClientType client)
        {
            ICVApplication.AppLogger.Trace("");
            var method = new Request_VSCancelToRecoverDelegate(this.Request_VSCancelToRecover).Method;
            // Only client is sent, but it still goes in an array, because CreateMessageData always
            // takes the arguments as an object array.
            object[] param = { client };
            ICVAPIMessage msg = CreateMessageData(param, method);
            var res = this.SMsg(msg);
            return (ResultCode)DataContractUtil.toObject(res.ApiReturn, method.ReturnType);
        }

        /// <summary>
        /// P2メディアフォーマット
        /// </summary>
        /// <returns></returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(130)]
        public ResultCode Request_VSDoP2Format(ClientType client, string slot, string formatType)
        {
            ICVApplication.AppLogger.Trace("");
            var method = new Request_VSDoP2FormatDelegate(this.Request_VSDoP2Format).Method;
            // slot and formatType are passed exactly as given; this stub does no check on either
            // string.
            object[] param = { client, slot, formatType };
            ICVAPIMessage msg = CreateMessageData(param, method);
            var res = this.SMsg(msg);
            return (ResultCode)DataContractUtil.toObject(res.ApiReturn, method.ReturnType);
        }

        /// <summary>
        /// 記録メディア初期化
        /// </summary>
        /// <returns></returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(131)]
        public ResultCode Request_VSDoFormat(ClientType client, string slot)
        {
            ICVApplication.AppLogger.Trace("");
            var method = new Request_VSDoFormatDelegate(this.Request_VSDoFormat).Method;
            // Same parameters as RequestV25_VSDoFormat below. The two differ only in their
            // delegate and ICVAPI number, 131 here and 134 there.
            object[] param = { client, slot };
            ICVAPIMessage msg = CreateMessageData(param, method);
            var res = this.SMsg(msg);
            return (ResultCode)DataContractUtil.toObject(res.ApiReturn, method.ReturnType);
        }

        /// <summary>
        /// ブックマークしおりの登録後にメタを確認してkeyframeindex情報を更新依頼
        /// </summary>
        /// <returns>実行結果</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(132)]
        public ResultCode Request_UISetBookmarkPC(ClientType client, string[] request)
        {
            ICVApplication.AppLogger.Trace("");
            var method = new Request_UISetBookmarkPCDelegate(this.Request_UISetBookmarkPC).Method;
            // The request array becomes a single element, not spread out, so the message carries
            // two arguments: client and the whole string array.
            object[] param = { client, request };
            ICVAPIMessage msg = CreateMessageData(param, method);
            var res = this.SMsg(msg);
            return (ResultCode)DataContractUtil.toObject(res.ApiReturn, method.ReturnType);
        }


        /// <summary>
        /// データ消去要求
        /// </summary>
        /// <returns></returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(133)]
        public ResultCode RequestV25_VSDeleteRecData(ClientType client, string file)
        {
            ICVApplication.AppLogger.Trace("");
            var method = new RequestV25_VSDeleteRecDataDelegate(this.RequestV25_VSDeleteRecData).Method;
            // Two entries, where Request_VSDeleteRecData sends three; this variant has no VpuType
            // argument.
            object[] param = { client, file };
            ICVAPIMessage msg = CreateMessageData(param, method);
            var res = this.SMsg(msg);
            return (ResultCode)DataContractUtil.toObject(res.ApiReturn, method.ReturnType);
        }

        /// <summary>
        /// 記録メディア初期化
        /// </summary>
        /// <returns></returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(134)]
        public ResultCode RequestV25_VSDoFormat(ClientType client, string slot)
        {
            ICVApplication.AppLogger.Trace("");
            var method = new RequestV25_VSDoFormatDelegate(this.RequestV25_VSDoFormat).Method;
            // Same two values as Request_VSDoFormat, sent under a different delegate and ICVAPI
            // number.
            object[] param = { client, slot };
            ICVAPIMessage msg = CreateMessageData(param, method);
            var res = this.SMsg(msg);
            return (ResultCode)DataContractUtil.toObject(res.ApiReturn, method.ReturnType);
        }

        /// <summary>
        /// VPUネットワーク機器検索サーチ結果を送信する
        /// </summary>
        /// <returns>実行結果</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(135)]
        public BWCScanInfo VPUNet_GetBWCSearchResult()
        {
            ICVApplication.AppLogger.Trace("");
            var method = new VPUNet_GetBWCSearchResultDelegate(this.VPUNet_GetBWCSearchResult).Method;
            // An empty array, because this method has no parameters; CreateMessageData still needs
            // an array to receive.
            object[] param = { };
            ICVAPIMessage msg = CreateMessageData(param, method);
            var res = this.SMsg(msg);
            // Here ApiReturn carries the result object itself rather than a ResultCode, and it is
            // converted to BWCScanInfo through the same MethodInfo return type.
            return (BWCScanInfo)DataContractUtil.toObject(res.ApiReturn, method.ReturnType);
        }

        /// <summary>
        /// ネットワーク機器のスキャンタイムアウトを設定する。
        /// </summary>
        /// <param name="timeout">タイムアウト:ミリ秒</param>
        /// <returns>実行結果</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(136)]
        public bool VPUNet_SetPIScanTimeoutToV25(int timeout)
        {
            ICVApplication.AppLogger.Trace("");
            var method = new VPUNet_SetPIScanTimeoutToV25Delegate(this.VPUNet_SetPIScanTimeoutToV25).Method;
            // timeout is passed as an int with no range check here, so zero or negative values are
            // sent unchanged.
            object[] param = { timeout };
            ICVAPIMessage msg = CreateMessageData(param, method);
            var res = this.SMsg(msg);
            // The converted value is unboxed to bool; a null result would throw
            // NullReferenceException here.
            return (bool)DataContractUtil.toObject(res.ApiReturn, method.ReturnType);
        }

        /// <summary>
        /// VPU内のVPUBWCオブジェクトを破棄する
        /// </summary>
        /// <param name="flg">TRUE:破棄する FALSE:格納する</param>
        ///  <returns>なし</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(137)]
        public void VPUNet_SetIsDispose(bool flg)
        {
            ICVApplication.AppLogger.Trace("");
            var method = new VPUNet_SetIsDisposeDelegate(this.VPUNet_SetIsDispose).Method;
            // flg is sent as a single boxed bool; per the summary, true means dispose and false
            // means keep.
            object[] param = { flg };
            ICVAPIMessage msg = CreateMessageData(param, method);
            // Nothing is returned, so the reply from SMsg is not kept. The stub still returns only
            // after SMsg does.
            this.SMsg(msg);
        }

        /// <summary>
        /// Request内のBWCオブジェクトを破棄する
        /// </summary>
        /// <param name="flg">TRUE:破棄する FALSE:格納する</param>
        ///  <returns>なし</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(138)]
        public void Request_SetIsDispose(bool flg)
        {
            ICVApplication.AppLogger.Trace("");
            var method = new Request_SetIsDisposeDelegate(this.Request_SetIsDispose).Method;
            // Same shape as VPUNet_SetIsDispose, differing only in its delegate and ICVAPI number,
            // 138 instead of 137.
            object[] param = { flg };
            ICVAPIMessage msg = CreateMessageData(param, method);
            this.SMsg(msg);
        }

        /// <summary>
        /// Notify内のBWCオブジェクトを破棄する
        /// </summary>
        /// <param name="flg">TRUE:破棄する FALSE:格納する</param>
        ///  <returns>なし</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(139)]
        public void Notify_SetIsDispose(bool flg)
        {
            ICVApplication.AppLogger.Trace("");
            var method = new Notify_SetIsDisposeDelegate(this.Notify_SetIsDispose).Method;
            // Third stub of this shape, with ICVAPI number 139; its reply is likewise ignored.
            object[] param = { flg };
            ICVAPIMessage msg = CreateMessageData(param, method);
            this.SMsg(msg);
        }

        /// <summary>
        /// 映像表示用のwindowハンドルを取得する
        /// </summary>
        /// <param name="mainHandle">メイン表示用のwindowハンドル</param>
        /// <param name="subHandle">サブ表示用のwindowハンドル</param>
        /// <returns>なし</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(140)]
        public void GetWindowHandle(out int mainHandle, out int subHandle)
        {
            ICVApplication.AppLogger.Trace("");
            // Both handles start at 0, because out parameters must be assigned before they are
            // read into the argument array.
            mainHandle = 0; subHandle = 0;
            var method = new GetWindowHandleDelegate(this.GetWindowHandle).Method;
            // The two zero placeholders are boxed copies, so later changes to mainHandle or
            // subHandle do not touch this array.
            object[] param = { mainHandle, subHandle };
            ICVAPIMessage msg = CreateMessageData(param, method);
            var ret = this.SMsg(msg);
            // Here the reply is named ret and the converted out array is named res, the reverse of
            // the naming used in the other stubs.
            var res = this.CreateResponseOutParam(ret.ApiOutData, method);
            // Unboxing with (int) needs the element to be a boxed int exactly; a boxed long or a
            // null entry throws instead of converting.
            mainHandle = (int)res[0];
            subHandle = (int)res[1];
        }

        /// <summary>
        /// VPU内にBWC(BackWorkController)インスタンスの生成要求
        /// </summary>
        /// <param name="actXKey">ActiveX識別子キー</param>
        /// <returns>実行結果</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(141)]
        public ResultCode CreateInstanceBWC(string actXKey, VpuType vputype, ScreenType screenType, bool force)
        {
            ICVApplication.AppLogger.Trace("");
            var method = new CreateInstanceBWCDelegate(this.CreateInstanceBWC).Method;
            // Four values, in declaration order: the key, the VPU type, the screen type and the
            // force flag.
            object[] param = { actXKey, vputype, screenType, force };
            ICVAPIMessage msg = CreateMessageData(param, method);
            var res = this.SMsg(msg);
            // The ResultCode from ApiReturn is the caller's only sign of whether the instance was
            // created.
            return (ResultCode)DataContractUtil.toObject(res.ApiReturn, method.ReturnType);
        }

        /// <summary>
        /// VPU内にICVBWC(BackWorkController)インスタンスの破棄要求
        /// </summary>
        /// <param name="actXKey">ActiveX識別子キー</param>
        /// <returns>なし</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(142)]
        public void ReleaseInstanceBWC(string actXKey)
        {
            ICVApplication.AppLogger.Trace("");
            var method = new ReleaseInstanceBWCDelegate(this.ReleaseInstanceBWC).Method;
            // Takes the same actXKey as CreateInstanceBWC, but has no return value or out
            // parameter, so this stub reports nothing back.
            object[] param = { actXKey };
            ICVAPIMessage msg = CreateMessageData(param, method);
            this.SMsg(msg);
        }

        /// <summary>
        /// フレームレートを取得する
        /// </summary>
        /// <param name="actXKey">ActiveX識別子キー</param>
        /// <param name="ch">チャンネル</param>
        /// <returns>フレームレート</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(143)]
        public double GetFrameRate(string actXKey, int ch)
        {
            ICVApplication.AppLogger.Trace("");
            var method = new GetFrameRateDelegate(this.GetFrameRate).Method;
            // ch is sent as given, with no range check in this stub.
            object[] param = { actXKey, ch };
            ICVAPIMessage msg = CreateMessageData(param, method);
            var res = this.SMsg(msg);
            // The frame rate arrives in ApiReturn and is unboxed to double; a value boxed as
            // another numeric type would throw InvalidCastException.
            return (double)DataContractUtil.toObject(res.ApiReturn, method.ReturnType);
        }

        /// <summary>
        /// FsWriteを非同期で実現するためのAPI
        /// </summary>
        /// <param name="actXKey">ActiveX識別子キー</param>
        /// <param name="path">ファイルパス</param>
        /// <returns>なし</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(144, MsgSyncType.Async)]
        public void FsWriteASync(string actXKey, string path, int fd, int len, string callKey)
        {
            ICVApplication.AppLogger.Trace("");
            // Its ICVAPI attribute passes MsgSyncType.Async, the only stub in this file that does.
            var method = new FsWriteASyncDelegate(this.FsWriteASync).Method;
            // fd, len and callKey are sent along with actXKey and path, five values in declaration
            // order.
            object[] param = { actXKey, path, fd, len, callKey };
            ICVAPIMessage msg = CreateMessageData(param, method);
            // No reply value is read, matching the void signature.
            this.SMsg(msg);
        }

        /// <summary>
        /// メタデータ出力要求
        /// </summary>
        /// <param name="actXKey">ActiveX識別子キー</param>
        /// <param name="sw">有効/無効</param>
        /// <returns>なし</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(145)]
        public void SetOnMetaEventLogEnabled(string actXKey, bool sw)
        {
            ICVApplication.AppLogger.Trace("");
            var method = new SetOnMetaEventLogEnabledDelegate(this.SetOnMetaEventLogEnabled).Method;
            // sw is the enable flag, sent after actXKey.
            object[] param = { actXKey, sw };
            ICVAPIMessage msg = CreateMessageData(param, method);
            this.SMsg(msg);
        }

        /// <summary>
        /// IPカメラ間欠記録
        /// </summary>
        /// <param name="actXKey">ActiveX識別子キー</param>
        /// <param name="isIntermittentRecord">間欠記録状態</param>
        /// <returns>結果(true/false)</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(146)]
        public bool SetIntermittentRecord(string actXKey, bool isIntermittentRecord)
        {
            ICVApplication.AppLogger.Trace("");
            var method = new SetIntermittentRecordDelegate(this.SetIntermittentRecord).Method;
            object[] param = { actXKey, isIntermittentRecord };
            ICVAPIMessage msg = CreateMessageData(param, method);
            var res = this.SMsg(msg);
            // The bool result is unboxed from ApiReturn, so a null value would throw rather than
            // read as false.
            return (bool)DataContractUtil.toObject(res.ApiReturn, method.ReturnType);
        }

        /// <summary>
        /// 指定のWindowを非表示
        /// </summary>
        /// <param name="handleId">ウインドウハンドル</param>
        /// <returns>なし</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(147)]
        public void HideWindow(int handleId)
        {
            ICVApplication.AppLogger.Trace("");
            var method = new HideWindowDelegate(this.HideWindow).Method;
            // Only the handle is sent; HideWindow and ShowWindow differ only in their delegate and
            // ICVAPI number, 147 and 148.
            object[] param = { handleId };
            ICVAPIMessage msg = CreateMessageData(param, method);
            this.SMsg(msg);
        }

        /// <summary>
        /// 指定のWindowを表示
        /// </summary>
        /// <param name="handleId">ウインドウハンドル</param>
        /// <returns>なし</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(148)]
        public void ShowWindow(int handleId)
        {
            ICVApplication.AppLogger.Trace("");
            var method = new ShowWindowDelegate(this.ShowWindow).Method;
            // The reply is not read, so the caller gets no confirmation that the window was shown.
            object[] param = { handleId };
            ICVAPIMessage msg = CreateMessageData(param, method);
            this.SMsg(msg);
        }

        /// <summary>
        /// 指定のWindowを移動する
        /// </summary>
        /// <param name="handleId">ウインドウハンドル</param>
        /// <param name="x">ｘ</param>
        /// <param name="y">ｙ</param>
        /// <param name="width">幅</param>
        /// <param name="height">高さ</param>
        /// <returns>なし</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(149)]
        public void MoveWindow(int handleId, int x, int y, int width, int height)
        {
            ICVApplication.AppLogger.Trace("");
            var method = new MoveWindowDelegate(this.MoveWindow).Method;
            // Position and size follow the declared order x, y, width, height, so reordering the
            // parameters means reordering this array to match.
            object[] param = { handleId, x, y, width, height };
            ICVAPIMessage msg = CreateMessageData(param, method);
            this.SMsg(msg);
        }

        /// <summary>
        /// Windowのイベント発行を停止する
        /// </summary>
        /// <param name="isIgnoreEvent">true: イベントを停止する/false: イベントを発行する</param>
        /// <returns>なし</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(150)]
        public void SetWindowIgnoreEvent(bool isIgnoreEvent)
        {
            ICVApplication.AppLogger.Trace("");
            var method = new SetWindowIgnoreEventDelegate(this.SetWindowIgnoreEvent).Method;
            // A single bool; per the summary, true stops window events and false lets them be
            // raised.
            object[] param = { isIgnoreEvent };
            ICVAPIMessage msg = CreateMessageData(param, method);
            this.SMsg(msg);
        }

        /// <summary>
        /// MP4コンテンツのジャンプ
        /// </summary>
        /// <param name="actXKey">ActiveXキー</param>
        /// <param name="instance_id">インスタンスID</param>
        /// <param name="process_time">処理時間</param>
        /// <returns>結果(true/false)</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(151)]
        public bool JumpMP4(string actXKey, int instance_id, string process_time)
        {
            ICVApplication.AppLogger.Trace("");
            var method = new JumpMP4Delegate(this.JumpMP4).Method;
            // process_time goes as a string; this stub does not parse or check its format.
            object[] param = { actXKey, instance_id, process_time };
            ICVAPIMessage msg = CreateMessageData(param, method);
            var res = this.SMsg(msg);
            return (bool)DataContractUtil.toObject(res.ApiReturn, method.ReturnType);
        }

        /// <summary>
        /// MP4コンテンツプレイリスト設定
        /// </summary>
        /// <param name="actXKey">ActiveX識別子キー</param>
        /// <param name="instance_id">ICVインスタンスID</param>
        /// <param name="file_no">ファイル順序</param>
        /// <param name="file_path">追加するファイルパス</param>
        /// <param name="file_start">ファイル開始時刻</param>
        /// <returns>結果(true/false)</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(152)]
        public bool AddPlayListMP4(string actXKey, int instance_id, int file_no, string file_path, string file_start)
        {
            ICVApplication.AppLogger.Trace("");
            var method = new AddPlayListMP4Delegate(this.AddPlayListMP4).Method;
            // Five values; file_no and file_start are sent alongside file_path without any check
            // on order or format here.
            object[] param = { actXKey, instance_id, file_no, file_path, file_start };
            ICVAPIMessage msg = CreateMessageData(param, method);
            var res = this.SMsg(msg);
            // true or false comes from ApiReturn, unboxed the same way as in JumpMP4.
            return (bool)DataContractUtil.toObject(res.ApiReturn, method.ReturnType);
        }
        
    }
}
